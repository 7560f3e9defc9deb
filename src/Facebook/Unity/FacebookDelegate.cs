namespace Facebook.Unity
{
    /// <summary>
    /// Facebook response delegate.
    /// </summary>
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    /// <summary>
    /// Hide unity delegate.
    /// </summary>
    public delegate void HideUnityDelegate(bool isUnityShown);
}
