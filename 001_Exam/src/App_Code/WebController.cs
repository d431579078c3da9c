/*
 * Sends form-encoded GET and POST requests and returns each response body as text, and downloads
 * images from a server into folders under the application's startup directory. Both request
 * methods take the same steps: fill in defaults for null encodings, add a raw Cookie header when
 * one is given, send with a five-second timeout, then read the whole body with the chosen
 * encoding. An HTTP error status is not treated as a failure, because the error response's body is
 * returned; only exceptions turn into a null result. Image downloads build each URL by prefixing
 * PublicFunction.URL and stop the batch at the first failure.
 */
using System;
using System.Net;
using System.Text;
using System.Net.Http;
using System.IO;
using System.Windows.Forms;

namespace Exam.App_Code
{
    public class WebController
    {
        /// <summary>
        /// 默认的编码
        /// </summary>
        private readonly Encoding defualtEncode;
        /// <summary>
        /// Shared by all instances and used when a caller passes a null response encoding; a null
        /// request encoding instead falls back to the per-instance defualtEncode, which the
        /// constructor also sets to UTF-8.
        /// </summary>
        private static Encoding responseEncode = Encoding.UTF8;

        /// <summary>
        /// 构造
        /// </summary>
        public WebController()
        {
            defualtEncode = Encoding.UTF8;
        }

        /// <summary>
        /// Get方式请求页面内容
        /// </summary>
        /// <param name="postUrl">url链接</param>
        /// <param name="responseEn">响应返回的编码方式</param>
        /// <returns></returns>
        public string WebRequestGet(string postUrl, string cookies, Encoding responseEn)
        {
            string result = string.Empty;
            try
            {
                //创建Web访问对象
                WebRequest wReq = WebRequest.Create(postUrl);

                //设置提交方式；两种：Get，Post
                wReq.Method = "GET";
                //直接URL中传参，用&符号隔开,如：http://www.XX.com/index.asp?ID=009&name=99      

                //设置内容类型；两种：
                //"application/x-www-form-urlencoded",一般提交
                //"multipart/form-data"
                wReq.ContentType = "application/x-www-form-urlencoded";

                //设置超时时间，单位毫秒
                wReq.Timeout = 5000;

                if (null == responseEn)
                {
                    responseEn = responseEncode;
                }

                if (!String.IsNullOrEmpty(cookies))
                {
                    // For a URL whose scheme is not http or https, the as-cast yields null and
                    // Headers.Add throws, which the outer catch turns into a null result.
                    HttpWebRequest httpReq = wReq as HttpWebRequest;
                    httpReq.Headers.Add(HttpRequestHeader.Cookie, cookies);
                }


                HttpWebResponse wResp;
                try
                {
                    wResp = (HttpWebResponse)wReq.GetResponse();
                }
                catch (WebException e)
                {
                    // With no server response (timeout, DNS failure) e.Response is null, the next
                    // read throws, and the outer catch yields null.
                    wResp = (HttpWebResponse)e.Response;
                }




                //创建读取流
                using (wResp)
                using (StreamReader sr = new StreamReader(wResp.GetResponseStream(), responseEn))
                {
                    //读取返回结果--成功与否
                    result = sr.ReadToEnd();

                    //关闭连接和流
                    sr.Close();
                    wResp.Close();
                }
            }
            catch (Exception)
            {
                return null;
            }


            // A failure gives null, an empty body string.Empty.
            return result;
        }

        /// <summary>
        /// Post方式发送数据
        /// </summary>
        /// <param name="url">请求的链接地址(URL)</param>
        /// <param name="postData">请求的数据(Post数据)</param>
        /// <returns></returns>
        public string WebRequestPost(string postUrl, string postData, Encoding resquestEn, Encoding responseEn, string cookies)
        {
            string result = string.Empty;

            try
            {
                #region 解析提交数据

                if (null == resquestEn)
                {
                    resquestEn = defualtEncode;
                }

                if (null == responseEn)
                {
                    responseEn = responseEncode;
                }
                // A null postData throws here and the method returns null; an empty string sends a
                // zero-length body.
                byte[] postBytes = resquestEn.GetBytes(postData);

                #endregion 解析提交数据


                //创建Web访问对象
                WebRequest wReq = WebRequest.Create(postUrl);

                //设置提交方式；两种：Get，Post
                wReq.Method = "POST";
                //直接URL中传参，用&符号隔开,如：http://www.XX.com/index.asp?ID=009&name=99       

                //设置内容类型；两种：
                //"application/x-www-form-urlencoded",一般提交
                //"multipart/form-data"
                wReq.ContentType = "application/x-www-form-urlencoded";

                //创建输出流
                wReq.ContentLength = postBytes.Length;

                //设置超时时间，单位毫秒
                wReq.Timeout = 5000;


                //cookie处理
                if (!String.IsNullOrEmpty(cookies))
                {
                    HttpWebRequest httpReq = wReq as HttpWebRequest;
                    httpReq.Headers.Add(HttpRequestHeader.Cookie, cookies);
                }


                // The method, content type, length, timeout and cookie header are all set before
                // this call, because the request's headers cannot be changed once its stream is
                // opened.
                Stream reqStream = wReq.GetRequestStream();
                //发送Post
                reqStream.Write(postBytes, 0, postBytes.Length);
                //清空缓冲区
                reqStream.Flush();
                //关闭输出流
                reqStream.Close();


                HttpWebResponse wResp;
                try
                {
                    wResp = (HttpWebResponse)wReq.GetResponse();
                }
                catch (WebException e)
                {
                    // An HTTP error status such as 404 or 500 arrives as a WebException carrying
                    // the server's response, so its body is read and returned like a success.
                    wResp = (HttpWebResponse)e.Response;
                }




                //创建读取流
                using (wResp)
                using (StreamReader sr = new StreamReader(wResp.GetResponseStream(), responseEn))
                {
                    //读取返回结果--成功与否
                    result = sr.ReadToEnd();

                    //关闭连接和流
                    sr.Close();
                    wResp.Close();
                }
            }
            catch (Exception)
            {
                // A failure gives null, an empty body string.Empty.
                return null;
            }


            return result;
        }

        public string GetUrlImageToLocalPath(string imgs)
        {
            return new Uri(imgs).AbsolutePath;
        }

        /// <summary>
        /// 将需要展示的图片名称补齐URL，并返回本地存储路径
        /// </summary>
        /// <param name="imgs"></param>
        /// <returns></returns>
        public string[] GetImages(string[] imgs)
        {
            //创建WebClient实例myWebClient (returned or not, it is released with the call)
            using WebClient myWebClient = new WebClient();
            // Results line up with the input by index, but a single failed image makes the whole
            // call return null.
            string[] localPaths = new string[imgs.Length];
            for (int i = 0; i < imgs.Length; i++)
            {
                try
                {
                    // This changes the caller's array in place, so its entries keep forward
                    // slashes afterwards even when the batch fails.
                    imgs[i] = imgs[i].Replace(@"\", @"/");
                    // The entry is appended to PublicFunction.URL with no separator added, and the
                    // whole image is held in memory before anything is written.
                    byte[] imageBytes = myWebClient.DownloadData(PublicFunction.URL + imgs[i]);
                    string startupPath = Application.StartupPath;
                    // The local file mirrors the server path under the startup folder, e.g.
                    // "/img/q/1.png" becomes StartupPath + "\img\q\1.png" (with the platform's separator).
                    string myfile = startupPath + imgs[i].Replace('/', Path.DirectorySeparatorChar);

                    string basePath = Path.GetFullPath(startupPath);
                    // Ending the base with a separator makes the prefix test below compare whole
                    // folder names, so a sibling folder such as StartupPath + "Old" does not count
                    // as inside it.
                    if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        basePath += Path.DirectorySeparatorChar;
                    // GetFullPath resolves ".." segments first, so an entry like "/../x.png" lands
                    // outside the startup folder and ends the batch with null.
                    if (!Path.GetFullPath(myfile).StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                        return null;

                    // The folder is everything before the last separator; for StartupPath +
                    // "\img\q\1.png" that is StartupPath + "\img\q", created together with any
                    // missing parents.
                    string directPath = myfile.Substring(0, myfile.LastIndexOf(Path.DirectorySeparatorChar));
                    if (!Directory.Exists(directPath)) Directory.CreateDirectory(directPath);

                    FileStream imageFile = null;
                    try
                    {
                        // FileMode.Create replaces an existing file of the same name, so a
                        // repeated download overwrites the earlier copy.
                        imageFile = new FileStream(myfile, FileMode.Create, FileAccess.Write);
                        // 把Byte[]类型的数据写入文件中   
                        imageFile.Write(imageBytes, 0, imageBytes.Length);
                        // 关闭文件流   
                        imageFile.Close();
                    }
                    catch (Exception)
                    {
                        // A file that could not be written fails the batch like a download error.
                        return null;
                    }
                    finally {
                        if (imageFile != null)
                            imageFile.Close();
                    }

                    // The path is recorded only after a full write, yet files saved for earlier
                    // entries stay on disk when a later entry fails.
                    localPaths[i] = myfile;
                }
                catch (Exception)
                {
                    return null;
                }
            }
            return localPaths;
        }
    }
}
