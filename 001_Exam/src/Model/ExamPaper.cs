/*
 * Data holder for one exam paper record, with five string properties that each wrap their own
 * backing field through a plain get and set. There is no validation and there are no defaults, so
 * every value is null until assigned. The identifiers are stored as strings just like the title
 * and class.
 */
#region using


#endregion

namespace Exam.Model
{
    /// <summary>  
    /// 考试实体类   
    /// </summary>  
    public class ExamPaper
    {
        #region 字段定义

        private string _ID;
        private string _PaperTitle;
        private string _PaperClass;
        private string _Parent_ID;
        private string _ClassID;

        #endregion

        #region 属性定义

        public string ID
        {
            get { return this._ID; }
            set { this._ID = value; }
        }

        public string PaperTitle
        {
            get { return this._PaperTitle; }
            set { this._PaperTitle = value; }
        }

        public string PaperClass
        {
            get { return this._PaperClass; }
            set { this._PaperClass = value; }
        }

        public string Parent_ID
        {
            get { return this._Parent_ID; }
            set { this._Parent_ID = value; }
        }

        public string ClassID
        {
            get { return this._ClassID; }
            set { this._ClassID = value; }
        }

        #endregion
    }
}
