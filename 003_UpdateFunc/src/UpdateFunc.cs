/*
 * Sends HTTP requests and returns the response body as a string, and checks for updates against an
 * endpoint read from an XML config file in the application's startup folder. It also fills
 * delegate fields by resolving metadata tokens. Update's constructor reads UpdateURL through
 * GetAppConfig; CheckUpdate then appends a version to it and calls WebRequestGet. Both HTTP
 * methods use the static encodings set in PublicFunction's static constructor, and they return an
 * empty string on any failure.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.Collections.Generic;

namespace UpdateFunc
{
    public class PublicFunction
    {
        private static readonly System.Text.Encoding defaultEncode;
        private static System.Text.Encoding responseEncode;
        public delegate void DelegateHandler(object obj);
        /// <summary>
        /// Both encodings are built from the same string-table entry; responseEncode is the
        /// fallback whenever a caller passes no response encoding.
        /// </summary>
        static PublicFunction()
        {
            RuntimeInitializer.fhhPpi5zsEsLQ();
            defaultEncode = System.Text.Encoding.GetEncoding(StringTable.Ushn1vyok(822));
            responseEncode = System.Text.Encoding.GetEncoding(StringTable.Ushn1vyok(822));
        }
        public PublicFunction()
        {
            RuntimeInitializer.fhhPpi5zsEsLQ();
        }
        /// <summary>
        /// Static, so it takes no lock, unlike WebRequestPost. Null or empty cookies and referer
        /// values are simply left out of the request.
        /// </summary>
        public static string WebRequestGet(string postUrl, string cookies, string _strReferer)
        {
            string result = string.Empty;
            try
            {
                WebRequest webRequest = WebRequest.Create(postUrl);
                webRequest.Method = StringTable.Ushn1vyok(0);
                webRequest.ContentType = StringTable.Ushn1vyok(10);
                // Timeout is in milliseconds, so 30000 allows 30 seconds.
                webRequest.Timeout = 30000;
                if (!string.IsNullOrEmpty(cookies))
                    webRequest.Headers.Add(HttpRequestHeader.Cookie, cookies);
                if (!string.IsNullOrEmpty(_strReferer))
                    ((HttpWebRequest)webRequest).Referer = _strReferer;
                HttpWebResponse httpWebResponse;
                try
                {
                    httpWebResponse = (HttpWebResponse)webRequest.GetResponse();
                }
                catch (WebException ex)
                {
                    // An error status still carries the server's reply, so its body is read and
                    // returned. With no reply, the cast gives null, the read below throws, and the
                    // outer catch yields an empty string.
                    httpWebResponse = (HttpWebResponse) ex.Response;
                }
                StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream(), responseEncode);
                result = streamReader.ReadToEnd();
                streamReader.Close();
                httpWebResponse.Close();
            }
            catch (Exception)
            {

            }
            return result;
        }
        public string WebRequestPost(string postUrl, string postData, string _strReferer, System.Text.Encoding requestEn, System.Text.Encoding responseEn, string cookies)
        {
			// Locks on the instance, so concurrent posts through one PublicFunction object run one
			// at a time.
			lock (this)
			{
				string result = string.Empty;
				try
				{
					if (requestEn == null)
					{
						requestEn = defaultEncode;
					}
					byte[] bytes = requestEn.GetBytes(postData);
					WebRequest webRequest = WebRequest.Create(postUrl);
					webRequest.Method = StringTable.Ushn1vyok(32);
					webRequest.ContentType = StringTable.Ushn1vyok(44);
					// ContentLength must be the encoded byte count, not postData.Length, because
					// one character can encode to several bytes.
					webRequest.ContentLength = bytes.Length;
					webRequest.Timeout = 30000;
					HttpWebRequest httpWebRequest = (HttpWebRequest)webRequest;
					// The body is sent at once instead of waiting for a 100-continue reply from
					// the server.
					httpWebRequest.ServicePoint.Expect100Continue = false;
					// Redirects are not followed, so a redirect response's own body is what gets
					// returned.
					httpWebRequest.AllowAutoRedirect = false;
					httpWebRequest.Accept = StringTable.Ushn1vyok(114);
					httpWebRequest.Headers.Add(StringTable.Ushn1vyok(124), StringTable.Ushn1vyok(158));
					httpWebRequest.Headers.Add(StringTable.Ushn1vyok(172), StringTable.Ushn1vyok(208));

					httpWebRequest.KeepAlive = true;
					httpWebRequest.Headers.Add(StringTable.Ushn1vyok(770), StringTable.Ushn1vyok(802));
					if (!string.IsNullOrEmpty(cookies))
					{
						httpWebRequest.Headers.Add(HttpRequestHeader.Cookie, cookies);
					}
					if (!string.IsNullOrEmpty(_strReferer))
					{
						httpWebRequest.Referer = _strReferer;
					}
					Stream requestStream = webRequest.GetRequestStream();
					requestStream.Write(bytes, 0, bytes.Length);
					requestStream.Flush();
					requestStream.Close();
					HttpWebResponse httpWebResponse;
					try
					{
						httpWebResponse = (HttpWebResponse)webRequest.GetResponse();
					}
					catch (WebException ex)
					{
						httpWebResponse = (HttpWebResponse)ex.Response;
					}
					// A null responseEn falls back to the shared static encoding.
					StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream(), responseEn ?? responseEncode);
					result = streamReader.ReadToEnd();
					streamReader.Close();
					httpWebResponse.Close();
				}
				catch (Exception)
				{
				}
				return result;
			}
        }
    }
    public class Update
    {
        private string UpdateURL;
        /// <summary>
        /// The XML load, the node lookups and the attribute read are not guarded here. A missing
        /// file, a missing parent node or a missing attribute throws to the caller. Only an absent
        /// matching element returns an empty string.
        /// </summary>
        public static string GetAppConfig(string appKey)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(Application.StartupPath + StringTable.Ushn1vyok(836));
            XmlNode xmlNode = xmlDoc.SelectSingleNode(StringTable.Ushn1vyok(870));
            // appKey is placed between two fixed string-table pieces to form the path of the
            // element that is looked up.
            XmlElement xe = (XmlElement)xmlNode.SelectSingleNode(StringTable.Ushn1vyok(900) + appKey + StringTable.Ushn1vyok(928));
            if (xe != null)
            {
                return xe.Attributes[StringTable.Ushn1vyok(936)].Value;
            }
            else return string.Empty;
        }

        public string CheckUpdate( string ver)
        {
            try
            {
                string strresult = PublicFunction.WebRequestGet(this.UpdateURL + ver,null,null);
                Dictionary<string, string> data = JsonConvert.DeserializeObject<Dictionary<string, string>>(strresult);

                // A reply with zero or one entries counts as no update.
                if (data.Count <= 1)
                    return "";
                // The three looked-up values are joined with the same separator. If any of the
                // three keys is missing, the lookup throws, and the catch returns an empty string.
                return data[StringTable.Ushn1vyok(950)] + StringTable.Ushn1vyok(976) + data[StringTable.Ushn1vyok(982)] + StringTable.Ushn1vyok(976) + data[StringTable.Ushn1vyok(1002)];
            } catch (Exception)
            {
                return "";
            }
        }
        public Update()
        {
            RuntimeInitializer.fhhPpi5zsEsLQ();
            // If the config read throws, constructing Update fails.
            UpdateURL = GetAppConfig(StringTable.Ushn1vyok(1014));
        }
    }
}
namespace ModuleBinding
{
    internal class DelegateBinder
    {
        internal static System.Reflection.Module ManifestModule;
        static DelegateBinder()
        {
            RuntimeInitializer.fhhPpi5zsEsLQ();
            DelegateBinder.ManifestModule = typeof(DelegateBinder).Assembly.ManifestModule;
        }
        public DelegateBinder()
        {
            RuntimeInitializer.fhhPpi5zsEsLQ();
        }
        internal delegate void DelegateCallback(object o);
        internal static void BindFieldDelegates(int typeRow)
        {
            // Adds 0x02000000, the TypeDef token base, to the row number, so row 5 resolves token
            // 0x02000005.
            Type type = ManifestModule.ResolveType(33554432 + typeRow);
            System.Reflection.FieldInfo[] fields = type.GetFields();
            foreach (System.Reflection.FieldInfo fieldInfo in fields)
            {
                // Each public field's own token plus 100663296 is resolved as a method. A delegate
                // of the resolved type is then stored into that field with a null target, which
                // makes it a static assignment.
                System.Reflection.MethodInfo method = (System.Reflection.MethodInfo)ManifestModule.ResolveMethod(fieldInfo.MetadataToken + 100663296);
                fieldInfo.SetValue(null, Delegate.CreateDelegate(type, method));
            }
        }
    }
}
