using System.Runtime.CompilerServices;

namespace Exam.App_Code
{
    /// <summary>
    /// Per-user answer statistics. Every count starts at zero. The setters accept any int,
    /// including negatives, and nothing checks that the counts add up to TopicCount.
    /// </summary>
    public class UserCountInfo
    {
        private int _FavCount;
        private int _ErrorCount;
        private int _FinishCount;
        private int _TopicCount;
        private int _RightCount;

        /// <summary>
        /// Stored on its own rather than derived from TopicCount and FinishCount, so callers must
        /// keep it consistent with them.
        /// </summary>
        private int _NoAnswerCount; 

        public int FavCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _FavCount; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _FavCount = value; }
        }
        public int ErrorCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _ErrorCount; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _ErrorCount = value; }
        }
        public int FinishCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _FinishCount; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _FinishCount = value; }
        }
        public int TopicCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _TopicCount; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _TopicCount = value; }
        }
        public int RightCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _RightCount; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _RightCount = value; }
        }

        public int NoAnswerCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _NoAnswerCount; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _NoAnswerCount = value; }
        }
    }
}
