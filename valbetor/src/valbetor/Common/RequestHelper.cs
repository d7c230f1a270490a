using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace valbetor.Common
{
    public static class RequestHelper
    {
        /// <summary>Posts the parameters as a UTF-8 form to url; the reply text, or null (logged) when the request fails or times out.</summary>
        public static string Send(string url, IDictionary<string, string> parameters, int connectTimeout, int readTimeout)
        {
            try
            {
                StringBuilder form = new StringBuilder();
                foreach (KeyValuePair<string, string> parameter in parameters)
                {
                    if (form.Length > 0) form.Append('&');
                    form.Append(HttpUtility.UrlEncode(parameter.Key, Encoding.UTF8)).Append('=').Append(HttpUtility.UrlEncode(parameter.Value, Encoding.UTF8));
                }
                byte[] body = Encoding.UTF8.GetBytes(form.ToString());
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
                request.Timeout = connectTimeout;
                request.ReadWriteTimeout = readTimeout;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                new LogHelper().WriteError(typeof(RequestHelper).Name, url + "：" + ex.Message);
                return null;
            }
        }
    }
}
