using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Runtime.CompilerServices;
using Strings;

namespace GallaNo
{
    public class RequestState
    {
        #region attribute
        private DateTime beginTimer;

        public byte[] BufferRead;

        private long fileLength;
        
        private bool isCancel;
        
        private int partNum;
        
        private List<PartModule> parts;

        private long readLenght;
        
        private HttpWebRequest request;
        
        public FileStream requestData;

        private HttpWebResponse response;

        private string saveFileName;

        private long speed;

        private long speedLength;

        private DateTime startTime;

        private Stream streamResponse;


        private string url;
        #endregion

        #region construct
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RequestState(FileStream fileStream)
        {
            startTime = System.DateTime.Now;
            speedLength = 1;
            isCancel = false;
            fileLength = 0;
            speed = 0;
            partNum = 5;
            BufferRead = new byte[1024];
            requestData = fileStream;
            request = null;
            streamResponse = null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RequestState(string saveFileName,string url,int partNum)
        {
            startTime = System.DateTime.Now;
            speedLength = 1;
            isCancel = false;
            fileLength = 0;
            speed = 0;
            this.partNum=5;
            request=null;
            this.url = url;
            this.saveFileName = saveFileName;
            this.partNum = partNum;
            parts = new List<PartModule>();
            for (int i = 0; i < partNum;i++ )
            {
                parts.Add(new PartModule(i,saveFileName+string.Format(StringDecoder.Decode(600),i),this));
            }
        }
        #endregion

        #region attribute get set
        public DateTime BeginTimer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return beginTimer; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { beginTimer = value; }
        }
        public long FileLength
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fileLength; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { fileLength = value; }
        }
        public bool IsCancel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return isCancel; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { isCancel = value; }
        }
        public int PartNum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return partNum; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { partNum = value; }
        }
        public List<PartModule> Parts
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return parts; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { parts = value; }
        }
        public long ReadLenght
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return readLenght; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { readLenght = value; }
        }
        public HttpWebRequest Request
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return request; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { request = value; }
        }
        public HttpWebResponse Response
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return response; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { response = value; }
        }
        public string SaveFileName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return saveFileName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { saveFileName = value; }
        }
        public long Speed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return speed; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { speed = value; }
        }
        public long SpeedLength
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return speedLength; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { speedLength = value; }
        }
        public DateTime StartTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return startTime; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { startTime = value; }
        }
        public Stream StreamResponse
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return streamResponse; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { streamResponse = value; }
        }
        public string Url
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return url; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { url = value; }
        }
        #endregion
    }
}
