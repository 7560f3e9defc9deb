// Stand-in for the Facebook SDK for Unity (Facebook.Unity): the results its callbacks receive.
using System.Collections.Generic;

namespace Facebook.Unity
{
    public interface IResult
    {
        string Error { get; }

        bool Cancelled { get; }

        string RawResult { get; }
    }

    public class ResultBase : IResult
    {
        public ResultBase(string error, bool cancelled, string rawResult)
        {
            Error = error;
            Cancelled = cancelled;
            RawResult = rawResult;
        }

        public string Error { get; private set; }

        public bool Cancelled { get; private set; }

        public string RawResult { get; private set; }
    }

    /// <summary>
    /// An app-link answer: the link the app was opened with (empty when none), or an error.
    /// </summary>
    public class AppLinkResult : ResultBase, IAppLinkResult
    {
        public AppLinkResult(string url, string error)
            : base(error, false, error == null ? "{\"url\":\"" + url + "\"}" : "{\"error\":\"" + error + "\"}")
        {
            Url = url ?? string.Empty;
            TargetUrl = string.Empty;
            Ref = string.Empty;
            Extras = new Dictionary<string, object>();
        }

        public string Url { get; private set; }

        public string TargetUrl { get; private set; }

        public string Ref { get; private set; }

        public IDictionary<string, object> Extras { get; private set; }
    }
}
