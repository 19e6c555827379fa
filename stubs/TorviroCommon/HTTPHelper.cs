// Replacement for the maker's TorviroCommon.WebAPI.HTTPHelper: posts JSON to the web service.
// The service's address is the environment variable TORVIRO_WEBAPI_URL (default http://127.0.0.1:5080).
using System;
using System.IO;
using System.Net;
using System.Text;

namespace TorviroCommon.WebAPI
{
    public class HTTPHelper
    {
        public HTTPHelper(string url, string strData)
        {
            Client = new HTTPClient(url, strData);
        }

        public HTTPClient Client { get; }
    }

    public class HTTPClient
    {
        readonly string m_strUrl;
        readonly string m_strData;

        internal HTTPClient(string url, string strData)
        {
            m_strUrl = url;
            m_strData = strData;
        }

        /// <summary>Milliseconds; -1 waits for ever.</summary>
        public int Timeout { get; set; } = 100000;

        /// <summary>POSTs the data as JSON to the service's address followed by the url; returns the answer's body.</summary>
        public string GetMessage()
        {
            string strBase = Environment.GetEnvironmentVariable("TORVIRO_WEBAPI_URL") ?? "http://127.0.0.1:5080";
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(strBase.TrimEnd('/') + m_strUrl);
            request.Method = "POST";
            request.ContentType = "application/json";
            request.Timeout = Timeout;
            request.ServicePoint.Expect100Continue = false;
            byte[] body = Encoding.UTF8.GetBytes(m_strData);
            using (Stream stream = request.GetRequestStream())
                stream.Write(body, 0, body.Length);
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                return reader.ReadToEnd();
        }
    }
}
