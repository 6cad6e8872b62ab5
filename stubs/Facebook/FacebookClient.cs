// Stand-in for the Facebook C# SDK (FacebookClient, FacebookMediaStream). The SDK is not served
// here and Facebook is a sign-in service that can't be reached, so Post refuses with the error a
// client gets when the service does not answer.
using System;
using System.IO;
using System.Net;

namespace Facebook
{
    public class FacebookClient
    {
        public FacebookClient(string accessToken)
        {
        }

        public object Post(string path, object parameters)
        {
            throw new WebException("graph.facebook.com" + path + " can't be reached from this stand-in",
                WebExceptionStatus.NameResolutionFailure);
        }
    }

    public class FacebookMediaStream
    {
        public string ContentType { get; set; }
        public string FileName { get; set; }
        /// <summary>The picture to send; the stand-in sends nothing.</summary>
        public FacebookMediaStream SetValue(Stream value)
        {
            return this;
        }
    }
}
