/*
 * Holds the state of one part of a split HTTP download: the local part file and its write
 * position, a 1024-byte read buffer, and slots for the request, response and response stream that
 * callers fill in. The constructor resumes an existing part file by moving to its end and counting
 * its bytes as already read, both in this part's ReadLenght and in the running total of the shared
 * RequestState. A new file starts at position zero. Apart from the constructor, every member is a
 * plain accessor, so the class itself does no network I/O.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace GallaNo
{
    /// <summary>
    /// 分片下载模块
    /// </summary>
    public class PartModule
    {

        /// <summary>
        /// Created unsignaled; the property setter lets a caller swap in another event.
        /// </summary>
        private ManualResetEvent allDone = new
                ManualResetEvent(false);
        /// <summary>
        /// Read-only through BUFFER_SIZE, so the read buffer is always 1024 bytes unless this
        /// initializer changes.
        /// </summary>
        private int buffer_size = 1024;
        private byte[] bufferRead;
        private string fileName;
        /// <summary>
        /// Bytes already in the part file when it was opened; fixed after construction because
        /// FilePoint has no setter.
        /// </summary>
        private long filePoint = 0L;
        private long fileSize = 0L;
        private int index = 0;
        private bool okFlag = false;
        private long partSize = 0L;
        /// <summary>
        /// Bytes received for this part, starting from the resumed length so a resumed part is not
        /// counted from zero.
        /// </summary>
        private long readLenght;
        private HttpWebRequest request;
        /// <summary>
        /// Shared with the other parts of the same download; the constructor adds this part's
        /// resumed length to its ReadLenght total.
        /// </summary>
        private RequestState requestState;
        private HttpWebResponse response;
        /// <summary>
        /// Created by the constructor and left open; exposed read-only so callers write received
        /// bytes into it.
        /// </summary>
        private FileStream stream;
        private Stream streamResponse;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <param name="requestState">请求状态</param>
        public PartModule(int index, string fileName, RequestState requestState)
        {
            this.index = index;
            this.fileName = fileName;
            this.requestState = requestState;
            // Field initializers run before the constructor body, so BUFFER_SIZE already returns
            // 1024 here.
            bufferRead = new byte[BUFFER_SIZE];
            // Resume branch: OpenWrite puts the position at 0, so seeking by the file length from
            // Current lands at the end. An existing 4096-byte file gives filePoint 4096 and
            // appends from there.
            if (File.Exists(fileName))
            {
                stream = File.OpenWrite(fileName);
                filePoint = stream.Length;
                stream.Seek(filePoint, SeekOrigin.Current);
            }
            else
            {
                // FileMode.Create also truncates a file that appears between the Exists check and
                // this call, so counting from zero stays consistent.
                stream = new FileStream(fileName, FileMode.Create);
                filePoint = 0;
            }
            // Without this, the shared total would leave out resumed bytes, and progress would
            // never reach the full file length.
            requestState.ReadLenght += filePoint;
            readLenght = this.FilePoint;
        }

        #region 属性

        /// <summary>
        /// AllDone
        /// </summary>
        public ManualResetEvent AllDone
        {
            get
            {
                return this.allDone;
            }
            set
            {
                this.allDone = value;
            }
        }

        /// <summary>
        /// 缓冲区尺寸
        /// </summary>
        public int BUFFER_SIZE
        {
            get
            {
                return this.buffer_size;
            }
        }

        /// <summary>
        /// 读取缓存
        /// </summary>
        public byte[] BufferRead
        {
            get
            {
                return this.bufferRead;
            }
            set
            {
                this.bufferRead = value;
            }
        }

        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName
        {
            get
            {
                return this.fileName;
            }
            set
            {
                this.fileName = value;
            }
        }

        /// <summary>
        /// 文件指针位置
        /// </summary>
        public long FilePoint
        {
            get
            {
                return this.filePoint;
            }
        }

        /// <summary>
        /// 文件尺寸
        /// </summary>
        public long FileSize
        {
            get
            {
                return this.fileSize;
            }
            set
            {
                this.fileSize = value;
            }
        }

        /// <summary>
        /// 分片索引
        /// </summary>
        public int Index
        {
            get
            {
                return this.index;
            }
            set
            {
                this.index = value;
            }
        }

        /// <summary>
        /// okFlag
        /// </summary>
        public bool OkFlag
        {
            get
            {
                return this.okFlag;
            }
            set
            {
                this.okFlag = value;
            }
        }

        /// <summary>
        /// 分片尺寸
        /// </summary>
        public long PartSize
        {
            get
            {
                return this.partSize;
            }
            set
            {
                this.partSize = value;
            }
        }

        /// <summary>
        /// 读取尺寸
        /// </summary>
        public long ReadLenght
        {
            get
            {
                return this.readLenght;
            }
            set
            {
                this.readLenght = value;
            }
        }

        /// <summary>
        /// 请求
        /// </summary>
        public HttpWebRequest Request
        {
            get
            {
                return this.request;
            }
            set
            {
                this.request = value;
            }
        }

        /// <summary>
        /// 请求状态
        /// </summary>
        public RequestState RequestState
        {
            get
            {
                return this.requestState;
            }
            set
            {
                this.requestState = value;
            }
        }

        /// <summary>
        /// 响应对象
        /// </summary>
        public HttpWebResponse Response
        {
            get
            {
                return this.response;
            }
            set
            {
                this.response = value;
            }
        }

        /// <summary>
        /// 文件流
        /// </summary>
        public FileStream Stream
        {
            get
            {
                return this.stream;
            }
        }

        /// <summary>
        /// 响应体流
        /// </summary>
        public Stream StreamResponse
        {
            get
            {
                return this.streamResponse;
            }
            set
            {
                this.streamResponse = value;
            }
        }
        #endregion
    }
}
