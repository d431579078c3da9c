/*
 * Helpers for the question window. A loader waits for the window handle and then fetches the
 * remaining questions. PostProgress packs one answer record into the array it hands to
 * PublicFunction.ReadMessage along with Resources.PostProgress. CommentList wraps the form to load
 * the first comment page into tvComment; cntComment builds a new wrapper on every read.
 */
using System.Collections;
using System.Threading;
using Exam.App_Code;
using Exam.Properties;
using Newtonsoft.Json;

namespace Exam
{
    public partial class TopicFrm
    {
        /// <summary>图片占位符"[" + strImageSet + n + "]"中的标记文字（PublicFunction.ReplaceImgTag生成）</summary>
        private string strImageSet = PublicFunction.strImageSet;
        /// <summary>当前试题的评论列表（tvComment、CommentScrollBar）</summary>
        private CommentList cntComment => new CommentList(this);

        /// <summary>读取试题线程：读取其余各页试题并恢复答题记录</summary>
        /// <param name="pageSum">试题总数（第一页的 PageSum）</param>
        private void doTopicsLoad(int pageSum)
        {
            // Started in the constructor: the window's own changes wait until the window exists.
            while (!this.IsHandleCreated && !this.IsDisposed) Thread.Sleep(20);
            AddTopicItem(pageSum, this.PaperID);
        }

        /// <summary>
        /// 提交一道题的答题记录：paperId/topicId/classType/state/answer/examOver，
        /// state 为评判结果 ("1"/"0")，answer 为题卡保存的作答（文本原样，其余 JSON）
        /// </summary>
        private void PostProgress(Hashtable htAnswer, string topicID, ClassType classType, string examOverFlag)
        {
            // SubjectAnswer is used when present, else Answers.
            object answer = htAnswer["SubjectAnswer"] ?? htAnswer["Answers"];
            // The judgement comes from AnswerTrue, else result, and must be a string or the cast
            // throws. A string answer is sent as is and anything else as JSON; a null answer
            // becomes "null".
            string[] values = { this.PaperID, topicID, ((int)classType).ToString(), (string)(htAnswer["AnswerTrue"] ?? htAnswer["result"]),
                answer as string ?? JsonConvert.SerializeObject(answer), examOverFlag };
            PublicFunction.ReadMessage(Resources.PostProgress, values);
        }

        /// <summary>评论列表</summary>
        private sealed class CommentList
        {
            private readonly TopicFrm frm;
            public CommentList(TopicFrm frm) { this.frm = frm; }

            /// <summary>读取试题的第一页评论</summary>
            public void InitFiltrateComment(string topicId)
            {
                PublicFunction.GetComment(frm.tvComment, topicId, 1, frm.CommentScrollBar);
            }
        }
    }
}
