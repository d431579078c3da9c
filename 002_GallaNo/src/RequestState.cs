/*
 * Holds the state of one download, shared by HttpDownload, its callbacks and the event handlers:
 * the request, response and stream, byte totals, speed figures, the cancel flag and, for
 * multi-part downloads, the list of parts. The first constructor serves the single-stream download
 * with a 1024-byte buffer and the open temp file. The second serves the multi-part one and builds
 * one PartModule per part, each linked back to this object.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using Strings;

namespace GallaNo
{
    public class RequestState
    {
        #region attribute
        private DateTime beginTimer;

        /// <summary>
        /// Allocated only by the first constructor, sized to match the 1024 passed to BeginRead.
        /// The multi-part path reads into each part's own buffer.
        /// </summary>
        public byte[] BufferRead;

        private long fileLength;
        
        private bool isCancel;
        
        private int partNum;
        
        private List<PartModule> parts;

        private long readLenght;
        
        private HttpWebRequest request;
        
        /// <summary>
        /// Temp file of the single-stream download; ReadCallBack writes to it and renames it once
        /// it is complete.
        /// </summary>
        public FileStream requestData;

        private HttpWebResponse response;

        private string saveFileName;

        private long speed;

        /// <summary>
        /// Bytes counted since the last speed update; both constructors start it at 1.
        /// </summary>
        private long speedLength;

        private DateTime startTime;

        private Stream streamResponse;


        private string url;
        #endregion

        #region construct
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
        public RequestState(string saveFileName,string url,int partNum)
        {
            startTime = System.DateTime.Now;
            speedLength = 1;
            isCancel = false;
            fileLength = 0;
            speed = 0;
            // Overwritten a few lines below by the partNum argument.
            this.partNum=5;
            request=null;
            this.url = url;
            this.saveFileName = saveFileName;
            this.partNum = partNum;
            parts = new List<PartModule>();
            for (int i = 0; i < partNum;i++ )
            {
                // Each part gets its index, a file name built from saveFileName and the index, and
                // this state as owner.
                parts.Add(new PartModule(i,saveFileName+string.Format(StringDecoder.Decode(600),i),this));
            }
        }
        #endregion

        #region attribute get set
        public DateTime BeginTimer
        {
            get { return beginTimer; }
            set { beginTimer = value; }
        }
        public long FileLength
        {
            get { return fileLength; }
            set { fileLength = value; }
        }
        /// <summary>
        /// Set by HttpDownload.Close and checked by the read callbacks on each chunk.
        /// </summary>
        public bool IsCancel
        {
            get { return isCancel; }
            set { isCancel = value; }
        }
        public int PartNum
        {
            get { return partNum; }
            set { partNum = value; }
        }
        public List<PartModule> Parts
        {
            get { return parts; }
            set { parts = value; }
        }
        /// <summary>
        /// Total bytes written; in the single-stream case it starts at the size already on disk.
        /// </summary>
        public long ReadLenght
        {
            get { return readLenght; }
            set { readLenght = value; }
        }
        public HttpWebRequest Request
        {
            get { return request; }
            set { request = value; }
        }
        public HttpWebResponse Response
        {
            get { return response; }
            set { response = value; }
        }
        public string SaveFileName
        {
            get { return saveFileName; }
            set { saveFileName = value; }
        }
        public long Speed
        {
            get { return speed; }
            set { speed = value; }
        }
        public long SpeedLength
        {
            get { return speedLength; }
            set { speedLength = value; }
        }
        public DateTime StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }
        public Stream StreamResponse
        {
            get { return streamResponse; }
            set { streamResponse = value; }
        }
        public string Url
        {
            get { return url; }
            set { url = value; }
        }
        #endregion
    }
}
