/*
 * Plain holder for a group of per-user integer counts, each exposed as a get/set property over its
 * own backing field. Nothing is validated or cross-checked, so negative values or counts that do
 * not add up are stored as given. Every count starts at zero until a caller assigns it.
 */
namespace Exam.App_Code
{
    public class UserCountInfo
    {
        private int _FavCount;
        private int _ErrorCount;
        private int _FinishCount;
        private int _TopicCount;
        private int _RightCount;

        private int _NoAnswerCount; 

        public int FavCount
        {
            get { return _FavCount; }
            set { _FavCount = value; }
        }
        public int ErrorCount
        {
            get { return _ErrorCount; }
            set { _ErrorCount = value; }
        }
        public int FinishCount
        {
            get { return _FinishCount; }
            set { _FinishCount = value; }
        }
        public int TopicCount
        {
            get { return _TopicCount; }
            set { _TopicCount = value; }
        }
        public int RightCount
        {
            get { return _RightCount; }
            set { _RightCount = value; }
        }

        public int NoAnswerCount
        {
            get { return _NoAnswerCount; }
            set { _NoAnswerCount = value; }
        }
    }
}
