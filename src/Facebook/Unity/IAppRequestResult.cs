namespace Facebook.Unity
{
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Result of an App Request.
    /// </summary>
    public interface IAppRequestResult : IResult
    {
        /// <summary>
        /// Gets the request id.
        /// </summary>
        /// <value>The request id.</value>
        string RequestID { get; }

        /// <summary>
        /// Gets the request recipient(s) as determined by user taps.
        /// </summary>
        /// <value>The to.</value>
        System.Collections.Generic.IEnumerable<string> To { get; }
    }
}
