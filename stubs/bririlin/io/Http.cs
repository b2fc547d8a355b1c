// Stand-in for the maker's framework (bririlin): a blocking HTTP request with a short timeout (System.Net.Http).
using System;
using System.Net.Http;

namespace bririlin.unity.io
{
    public class Http
    {
        private static readonly HttpClient client_ = new HttpClient { Timeout = TimeSpan.FromSeconds(2) };
        private static readonly object lock_ = new object();
        private static string errorUrl_;
        private static int errorCode_;

        public static byte[] Connect(string url, byte[] body)
        {
            return Connect(url, body, body != null);
        }

        public static byte[] Connect(string url, byte[] body, bool post)
        {
            int status = -1;
            try
            {
                using (HttpRequestMessage req = new HttpRequestMessage(post || body != null ? HttpMethod.Post : HttpMethod.Get, url))
                {
                    if (req.Method == HttpMethod.Post)
                    {
                        req.Content = new ByteArrayContent(body ?? new byte[0]);
                    }
                    using (HttpResponseMessage res = client_.Send(req))
                    {
                        status = (int)res.StatusCode;
                        if (!res.IsSuccessStatusCode)
                        {
                            throw new HttpRequestException("HTTP " + status);
                        }
                        using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                        {
                            res.Content.ReadAsStream().CopyTo(ms);
                            return ms.ToArray();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                lock (lock_)
                {
                    errorUrl_ = url;
                    errorCode_ = status;
                }
                throw new ConnectionException(status, "connection failed: " + url + " (" + e.Message + ")", e);
            }
        }

        public static string GetErrorUrl()
        {
            lock (lock_) { return errorUrl_; }
        }

        public static int GetErrorCode()
        {
            lock (lock_) { return errorCode_; }
        }
    }
}
