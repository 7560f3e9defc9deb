namespace Facebook.Unity
{
    /// <summary>
    /// The HTTP method to use for the request.
    /// </summary>
    public enum HttpMethod
    {
        /// <summary>
        /// Member names spell the HTTP verbs exactly, in upper case.
        /// </summary>
        GET,
        POST,
        DELETE
    }
}
