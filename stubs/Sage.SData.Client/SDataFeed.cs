// Part of the stand-in SData client library: the Atom feed exchanged with the server over HTTP.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace Sage.SData.Client
{
    internal static class SDataFeed
    {
        public static readonly XNamespace Atom = "http://www.w3.org/2005/Atom";
        public static readonly XNamespace SData = "http://schemas.sage.com/sdata/2008/1";
        public static readonly XName Entry = Atom + "entry";
        public static readonly XName Payload = SData + "payload";
        public static readonly XName Error = SData + "diagnosis";

        public static XDocument Get(Uri uri)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
            request.Method = "GET";
            return Read(request);
        }

        public static XDocument Post(Uri uri, XDocument feed)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
            request.Method = "POST";
            request.ContentType = "application/atom+xml";
            byte[] body = Encoding.UTF8.GetBytes(feed.ToString());
            request.ContentLength = body.Length;
            using (Stream stream = request.GetRequestStream())
                stream.Write(body, 0, body.Length);
            return Read(request);
        }

        /// <summary>Reads the answer; an HTTP error becomes an SDataException with the server's message.</summary>
        private static XDocument Read(HttpWebRequest request)
        {
            try
            {
                using (WebResponse response = request.GetResponse())
                using (Stream stream = response.GetResponseStream())
                    return XDocument.Load(stream);
            }
            catch (WebException ex)
            {
                string strMessage = ex.Message;
                if (ex.Response != null)
                {
                    using (StreamReader reader = new StreamReader(ex.Response.GetResponseStream()))
                        strMessage = reader.ReadToEnd();
                }
                throw new SDataException(strMessage, ex);
            }
        }
    }
}
