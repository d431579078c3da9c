/*
 * Downloads a URL to a file over HTTP, either as one resumable stream on a background thread or as
 * several byte ranges fetched one after another and then joined. Both paths send an asynchronous
 * request and register a two-minute timeout on its wait handle. They then block on a reset event
 * until the callback chain ends. The response callback starts the first read, and each read
 * callback writes its chunk and starts the next read until the stream is empty. Totals and the
 * cancel flag live in a RequestState, or in per-range PartModule objects, and the events pass that
 * state to callers.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Threading;
using Strings;

namespace GallaNo
{
    public class HttpDownload
    {
        /// <summary>
        /// Created unsignaled; the single-stream download thread waits on it, and the
        /// end-of-stream, error and cancel paths of the callbacks set it.
        /// </summary>
        private ManualResetEvent allDone;
        /// <summary>
        /// Shared with the callbacks and replaced by each DownLoad call; both the single-stream and
        /// the multi-part path store their state here.
        /// </summary>
        private RequestState requestState;
        /// <summary>
        /// Background thread of the single-stream download; ReadCallBack aborts it on cancel.
        /// </summary>
        private Thread th;

        /// <summary>
        /// All three events use this signature and receive the shared state. They are raised from
        /// the asynchronous callbacks, so handlers run on thread-pool threads rather than the UI
        /// thread.
        /// </summary>
        public delegate void CompleteHandel(RequestState data);
       
        //完成连接（获取文件总大小）
        public event CompleteHandel OnConnectServerSuccess;
        //下载完成
        public event CompleteHandel OnDownloadComplete;
        //读取数据
        public event CompleteHandel OnRead;

        public RequestState RequestState
        {
            get { return requestState; }
            set { requestState = value; }
        }

        public HttpDownload()
        {
            this.allDone = new ManualResetEvent(false);
        }

        //关闭连接
        public void Close()
        {
            // Only flags cancellation; the transfer stops when the next read callback sees the
            // flag. If no download has been started, nothing happens.
            if (RequestState != null)
            {
                RequestState.IsCancel = true;
            }
        }

        
        /// <summary>
        /// Returns at once, because the work runs on a new thread. If a temp file beside filePath
        /// exists, the download resumes from its end, and ReadCallBack renames it once it is
        /// complete.
        /// </summary>
        public void DownLoad(string url, string filePath)
        {
            // 使用线程中下载文件，不然会卡死程序
            th = new Thread(delegate()
            {
                // 线程里的错误在线程里提示，不结束整个程序
                try
                {
                    // 创建请求
                    HttpWebRequest myHttpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                    // 准备读取数据
                    string tempFilePath = filePath + StringDecoder.Decode(562);
                    FileStream requestData = null;
                    // Bytes already on disk. For a resumed temp file of 400 bytes this is 400, so
                    // the request asks for bytes from offset 400 on.
                    long readLenght = 0;
                    // 判断是否存在这个文件
                    if (File.Exists(tempFilePath))
                    {
                        // 打开这个文件
                        requestData = File.OpenWrite(tempFilePath);
                        // File.OpenWrite positions the stream at 0, so it is moved to the end
                        // before appending.
                        readLenght = requestData.Length;
                        // 设置读取的位置
                        requestData.Seek(readLenght, SeekOrigin.Current);
                    }
                    else
                    {
                        // 创建这个文件
                        requestData = new FileStream(filePath + StringDecoder.Decode(562), FileMode.Create);
                        readLenght = 0;
                    }
                    // 创建HttpWeb请求信息
                    requestState = new RequestState(requestData);
                    requestState.Request = myHttpWebRequest;
                    // 设置请求的范围为上次读取的位置到完结位置
                    requestState.Request.AddRange(readLenght);
                    // The Range header from AddRange makes the server send only the rest of the
                    // file, and ReadLenght starts at the bytes already saved so later totals count
                    // them.
                    requestState.ReadLenght = readLenght;
                    //获取请求数据
                    ThreadPool.RegisterWaitForSingleObject(myHttpWebRequest.BeginGetResponse(new AsyncCallback(RespCallback), requestState).AsyncWaitHandle, new WaitOrTimerCallback(TimeoutCallback), myHttpWebRequest, 120000, true);
                    // Blocks this thread until a callback sets allDone: at the end of the stream,
                    // on a failure, or on cancellation.
                    allDone.WaitOne();
                    //关闭response请求
                    if (requestState.Response != null)
                    {
                        // On cancel, ReadCallBack has already closed the response before releasing
                        // this thread.
                        requestState.Response.Close();
                    }
                }
                catch (ThreadAbortException)
                {
                    // Close() 取消下载时结束本线程，不是错误
                }
                catch (WebException ex)
                {
                    // Errors are shown in a message box on this background thread instead of
                    // ending the process.
                    System.Windows.Forms.MessageBox.Show(StringDecoder.Decode(516) + ex.Message + StringDecoder.Decode(516) + ex.Status);
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(StringDecoder.Decode(516) + ex.Message);
                }
                // Ends the download thread once it has finished or reported an error.
                Thread.CurrentThread.Abort();
            });
            th.Start();
        }
     

        #region webrequest 回调函数
        //WebRequest超时回调
        private void TimeoutCallback(Object state, Boolean timedOut)
        {
            // Used by both download paths, and only a real timeout acts. Aborting makes the
            // pending EndGetResponse throw a WebException, which the response callback reports
            // before releasing the waiting thread.
            if (timedOut)
            {
                HttpWebRequest request = state as HttpWebRequest;
                if (request != null)
                {
                    request.Abort();
                }
                System.Windows.Forms.MessageBox.Show(StringDecoder.Decode(588));
            }
        }

        //WebRequest  Response数据回调
        private void RespCallback(IAsyncResult asynchronousResult)
        {
            try
            {
                // 获得回调中传过来的请求对象
                RequestState requestState = ((RequestState)(asynchronousResult.AsyncState));
                // 取出真正的请求对象
                HttpWebRequest myHttpWebRequest = requestState.Request;
                // 获取Response
                requestState.Response = (HttpWebResponse)myHttpWebRequest.EndGetResponse(asynchronousResult);
                // ContentLength counts only the requested range, so the bytes already saved are
                // added: 400 saved and 600 sent gives FileLength 1000.
                requestState.FileLength = requestState.Response.ContentLength + requestState.ReadLenght;
                //开始读取数据
                Stream responseStream = requestState.Response.GetResponseStream();
                requestState.StreamResponse = responseStream;
                // Reads at most 1024 bytes, the size of BufferRead set by the single-stream
                // constructor. The event below can fire before that read completes.
                responseStream.BeginRead(requestState.BufferRead, 0, 1024,new AsyncCallback(ReadCallBack), requestState);
                //完成连接事件
                if (OnConnectServerSuccess != null)
                {
                    OnConnectServerSuccess(requestState);
                }

            }
            catch (WebException ex)
            {
                System.Windows.Forms.MessageBox.Show(StringDecoder.Decode(574) + ex.Message + StringDecoder.Decode(516) + ex.Status);
                // Without this the download thread would wait forever when no response arrives.
                allDone.Set();
                return;
            }
        }
        //异步读取数据
        //WebRequest  Response响应数据
        private void ReadCallBack(IAsyncResult asyncResult)
        {
            try
            {
                RequestState requestState = (RequestState)asyncResult.AsyncState;
                Stream responseStream = requestState.StreamResponse;
                //判断是否关闭连接
                if (requestState.IsCancel)
                {
                    // On cancel the chunk pending in this read is not written. The streams are
                    // closed, the waiting thread is released and then aborted, and its
                    // ThreadAbortException handler absorbs the abort.
                    requestState.Response.Close();
                    requestState.requestData.Close();
                    allDone.Set();
                    th.Abort();
                    return;
                }
                // EndRead returns 0 once the server has sent everything.
                int read = responseStream.EndRead(asyncResult);
                if (read > 0)
                {
                    requestState.requestData.Write(requestState.BufferRead, 0, read); //写入file
                    // Counts from offset 0 of the file, including bytes saved by an earlier try,
                    // so it can be compared with FileLength.
                    requestState.ReadLenght += read;
                    //读取数据回调
                    if (OnRead != null)
                    {
                        this.OnRead(requestState);
                    }     
                    // Each callback starts the next read and returns, so reads happen one at a
                    // time in a chain.
                    responseStream.BeginRead(requestState.BufferRead, 0, 1024, new AsyncCallback(ReadCallBack), requestState);
                    return;
                }
                else
                {
                    // Only a file that holds the whole length is renamed as finished; a shorter
                    // one stays as the temp file, to be resumed.
                    if (requestState.requestData.Length > 1 && requestState.FileLength == requestState.ReadLenght)
                    {
                        requestState.requestData.Close();
                        string saveName = requestState.requestData.Name;

                        // Drops the last four characters of the temp file's name to get the final
                        // name, and replaces any file already there.
                        saveName = saveName.Substring(0, saveName.Length - 4);
                        if (File.Exists(saveName))
                        {
                            File.Delete(saveName);
                        }
                        File.Move(requestState.requestData.Name, saveName);
                        if (OnDownloadComplete != null && requestState.FileLength == requestState.ReadLenght)
                        {
                            OnDownloadComplete(requestState);
                        }
                    } 
                    
                    responseStream.Close();
                }
            }
            catch (WebException ex)
            {
                System.Windows.Forms.MessageBox.Show(StringDecoder.Decode(574) + ex.Message + StringDecoder.Decode(516) + ex.Status);
            }
            catch (Exception ex)// 例如写文件出错：下载线程不再等待
            {
                System.Windows.Forms.MessageBox.Show(StringDecoder.Decode(574) + ex.Message);
            }
            // Finished, short or failed: the temp file is closed, so that a later try can resume it.
            ((RequestState)asyncResult.AsyncState).requestData.Close();
            // Releases the download thread on every path that reaches here, whether the stream
            // ended normally or failed.
            allDone.Set();
        }
       
        #endregion

        /// <summary>
        /// 多线程下载
        /// </summary>
        /// <param name="url">URL地址</param>
        /// <param name="filePath">文件保存位置 C:/abc/dog.avi</param>
        public void DownLoad(string url, string filePath,string partNum)
        {
            // Runs synchronously on the caller's thread: it reads the size, downloads each part in
            // turn, and joins the parts only if nothing was cancelled and all parts are complete.
            // partNum must parse as a positive integer; zero makes the part-size division throw.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            // ContentLength of the full response gives the total size that the parts split.
            long fileSize = request.GetResponse().ContentLength;
            request.GetResponse().Close();
            request.Abort();
            requestState = new RequestState(filePath, url, int.Parse(partNum));
            requestState.FileLength = fileSize;
            requestState.StartTime = DateTime.Now;
            requestState.BeginTimer = DateTime.Now;
            //每块大小
            long partLength = fileSize / requestState.PartNum;
            for (int i = 0; i < requestState.PartNum; i++)
            {
                requestState.Parts[i].FileSize = partLength;
                requestState.Parts[i].Index = i;
                requestState.Parts[i].PartSize = partLength;
            }
            // The last part takes the remainder: with 10 bytes in 3 parts, partLength is 3, so the
            // last part gets 10 - 3*2 = 4 bytes.
            requestState.Parts[requestState.PartNum - 1].FileSize = fileSize - partLength * (requestState.PartNum - 1);
            //开始下载
            foreach (PartModule item in requestState.Parts)
            {
                // Each call blocks until its part ends, so parts download one after another, not
                // in parallel.
                DownLoadPart(item);
            }
            //判断是否连接断开
            if(requestState.IsCancel)
                return;
            //判断是否全部下载成功
            foreach (PartModule item in requestState.Parts)
            {
                // Any incomplete part stops here before the join, leaving the part files on disk.
                if (!item.OkFlag)
                {
                    return;
                }
            }
            //开始组合文件
            byte[] buffer = new byte[1024];
            int read = 0;
            // OpenWrite followed by a seek to the end appends to whatever the combined file
            // already holds.
            FileStream saveFile = File.OpenWrite(filePath + StringDecoder.Decode(530));
            saveFile.Seek(saveFile.Length, SeekOrigin.Current);
            // Appends the part files in index order from 1 up, deleting each once it has been
            // copied.
            for (int i = 1; i < requestState.PartNum; i++)
            {
                string partPath = filePath + StringDecoder.Decode(548) + i.ToString(StringDecoder.Decode(554)) + StringDecoder.Decode(562);
                FileStream partFile = new FileStream(partPath, FileMode.Open);
                read = partFile.Read(buffer, 0, 1024);
                while (read > 0)
                {
                    saveFile.Write(buffer, 0, read);
                    read = partFile.Read(buffer, 0, 1024);
                }
                partFile.Close();
                saveFile.Flush();
                File.Delete(partPath);
            }
            saveFile.Close();
          
            // Any file already at filePath is replaced by the combined file.
            if(File.Exists(filePath))
                File.Delete(filePath);
            File.Move(filePath+StringDecoder.Decode(530),filePath);
        }

        private void DownLoadPart(PartModule partModule)
        {
            // A fresh request per part is stored on the part so the response callback can reach
            // it.
            HttpWebRequest myHttpWebRequest = (HttpWebRequest)WebRequest.Create(partModule.RequestState.Url);
            partModule.Request = myHttpWebRequest;
            //从特定的字节数开始读取
            long begin = partModule.Index * partModule.PartSize + partModule.FilePoint;
            partModule.Request.AddRange(begin);
            ThreadPool.RegisterWaitForSingleObject(myHttpWebRequest.BeginGetResponse(new AsyncCallback(HttpResponseCallback), partModule).AsyncWaitHandle, new WaitOrTimerCallback(TimeoutCallback), myHttpWebRequest, 120000, true);
            // Waits on this part's own event, which the read callback or an error sets.
            partModule.AllDone.WaitOne();
            if (partModule.Response != null)
            {
                partModule.Response.Close();
            }
            if (partModule.Stream != null)
            {
                partModule.Stream.Close();
            }
        }
        /// <summary>
        /// 下载回调函数
        /// </summary>
        /// <param name="asyncResult"></param>
        private void DownloadCallBack(IAsyncResult asyncResult)
        {
            PartModule partModule = (PartModule)asyncResult.AsyncState;
            TimeSpan span = DateTime.Now - partModule.RequestState.BeginTimer;
            // Time since the shared timer was last reset, folded from minutes, seconds and
            // milliseconds: 1 s 500 ms gives 1500.
            int ms = span.Minutes * 60 * 1000 + span.Seconds * 1000 + span.Milliseconds;
            try
            {
                Stream responseStream = partModule.StreamResponse;
                // On cancel the pending chunk is dropped and the wait is released without setting
                // OkFlag, so the join is skipped.
                if (partModule.RequestState.IsCancel)
                {
                    partModule.Response.Close();
                    partModule.Stream.Close();
                    partModule.AllDone.Set();
                    return;
                }
                int read = responseStream.EndRead(asyncResult);
                if (read > 0 && !partModule.RequestState.IsCancel && partModule.ReadLenght < partModule.FileSize)
                {
                    // Clamps so the part never goes past its FileSize: with FileSize 4, ReadLenght
                    // 3 and 2 bytes read, only 1 byte is written.
                    read = partModule.ReadLenght + read > partModule.FileSize ? ((int)(partModule.FileSize - partModule.ReadLenght)) : read;
                    partModule.Stream.Write(partModule.BufferRead, 0, read);
                    partModule.ReadLenght += read;
                    // The shared totals add up bytes across all parts.
                    partModule.RequestState.ReadLenght += read;
                    partModule.RequestState.SpeedLength += read;
                    if (ms > 1000)
                    {
                        // Bytes per second over the interval: 300000 bytes in 1500 ms gives
                        // 300000*1000/1500 = 200000. The timer then restarts, and the byte count
                        // restarts at 1, as in the constructor.
                        partModule.RequestState.Speed = (partModule.RequestState.SpeedLength * 1000) / ms;
                        partModule.RequestState.BeginTimer = DateTime.Now;
                        partModule.RequestState.SpeedLength = 1;
                    }
                    
                    if (OnRead != null)
                    {
                        this.OnRead(partModule.RequestState);
                    }     
                    // Keeps the read chain going with the part's own buffer and size.
                    responseStream.BeginRead(partModule.BufferRead, 0, partModule.BUFFER_SIZE, new AsyncCallback(DownloadCallBack), partModule);
                    return;
                }
                else
                {
                    // Reaching FileSize also leads here, so the rest of the open-ended range is
                    // not read. A stream that ends short leaves OkFlag false.
                    if (partModule.FileSize == partModule.ReadLenght)
                    { 
                        partModule.OkFlag = true;
                        partModule.Stream.Close();
                    }
                }                
                responseStream.Close();
            }
            catch (WebException ex)
            {
                System.Windows.Forms.MessageBox.Show(StringDecoder.Decode(516) + ex.Message + StringDecoder.Decode(516) + ex.Status);
            }
            catch (Exception ex)// 例如写分块文件出错：等待这一块的不再等待
            {
                System.Windows.Forms.MessageBox.Show(StringDecoder.Decode(516) + ex.Message);
            }
            // Releases DownLoadPart on every path that reaches here.
            partModule.AllDone.Set();
        }
        /// <summary>
        /// 取得响应回调函数
        /// </summary>
        /// <param name="asynchronousResult"></param>
        private void HttpResponseCallback(IAsyncResult asynchronousResult)
        {
            // Taken outside the try so the catch can release this part's wait.
            PartModule partModule = (PartModule)asynchronousResult.AsyncState;
            try
            {
                HttpWebRequest myHttpWebRequest = partModule.Request;
                partModule.Response = (HttpWebResponse)myHttpWebRequest.EndGetResponse(asynchronousResult);
                Stream responseStream = partModule.Response.GetResponseStream();
                partModule.StreamResponse = responseStream;
                responseStream.BeginRead(partModule.BufferRead, 0, partModule.BUFFER_SIZE,new AsyncCallback(DownloadCallBack), partModule);

            }
            catch (WebException ex)
            {
                System.Windows.Forms.MessageBox.Show(StringDecoder.Decode(516) + ex.Message + StringDecoder.Decode(516) + ex.Status);
                partModule.AllDone.Set();
                return;
            }
        }
    }

}
