using System.Collections;
using Exam.App_Code;

namespace Exam
{
    public partial class TopicFrm
    {
        /// <summary>图片占位符"[" + strImageSet + n + "]"中的标记文字（PublicFunction.ReplaceImgTag生成）</summary>
        private string strImageSet = PublicFunction.strImageSet;
        /// <summary>当前试题的评论列表（tvComment、CommentScrollBar）</summary>
        private CommentList cntComment => new CommentList(this);

        /// <summary>读取试题线程：读取其余各页试题并恢复答题记录</summary>
        /// <param name="pageSum">每页试题个数</param>
        private void doTopicsLoad(int pageSum)
        {
        }

        /// <summary>提交一道题的答题记录</summary>
        private void PostProgress(Hashtable htAnswer, string topicID, ClassType classType, string examOverFlag)
        {
        }

        /// <summary>评论列表</summary>
        private sealed class CommentList
        {
            private readonly TopicFrm frm;
            public CommentList(TopicFrm frm) { this.frm = frm; }

            /// <summary>读取试题的第一页评论</summary>
            public void InitFiltrateComment(string topicId)
            {
            }
        }
    }
}
