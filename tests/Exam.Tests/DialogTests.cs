using System.Collections;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Exam.App_Code;
using Exam.Controls;
using Exam.OAuth;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using static Exam.Tests.ClientTestHelpers;

namespace Exam.Tests
{
    // The practice window's dialogs (上报证错反馈, 添加知识点, 我也有疑问) and the main window's 反馈,
    // through their own code against the stand-in server. Their dictionaries never leave the client
    // (DESIGN §2), so each request reaches the server bare and the dialog shows what it gets back.
    [Collection("server")]
    public class DialogTests
    {
        // Card 1 of paper p1, built as the TopicFrm constructor builds it.
        private static ListViewItem Card()
        {
            Login("student1", "123456");
            JObject jo = JsonConvert.DeserializeObject<JObject>(OAuthFunc.GetApiResult("API/Exam/GetPaperByTreeNodePaging/p1/0/100/0", "GET", null));
            DataRow row = JsonConvert.DeserializeObject<DataTable>(jo["content"].ToString()).Rows[0];
            Hashtable ht = new Hashtable { { "RecordInfo", row }, { "UserAnswer", "" }, { "AnswerState", "" }, { "PointsEarned", "" }, { "RevResult", "" } };
            return new ListViewItem { Name = row["ObjCode"].ToString(), Text = "1", Tag = ht };
        }

        // Puts text in the dialog's box (null: leaves the placeholder), clicks its button and
        // returns what its message label then shows.
        private static string Submit(Form dlg, string box, string button, string text)
        {
            if (text != null) Field<TextBox>(dlg, box).Text = text;
            Field<Button>(dlg, button).PerformClick();
            Application.DoEvents();
            return Field<Label>(dlg, "labMessage").Text;
        }

        private static string User(string column)
        {
            return OAuthUserInfo.UserInfo.Rows[0][column].ToString();
        }

        [Fact]
        public void PostErrorChecksTextAndShowsTheReportReply()
        {
            using (PostError dlg = new PostError(Card()))
            {
                dlg.Show();
                Assert.Equal("亲,用户" + User("userName") + "想要留言么?", Submit(dlg, "txtErrorContent", "BtnPostError", null));
                Assert.Equal("输入的字符过多。", Submit(dlg, "txtErrorContent", "BtnPostError", new string('错', 167)));
                // The text stays on the client, so the server has nothing to report: "FAIL".
                Assert.Equal("精英名单提交失败", Submit(dlg, "txtErrorContent", "BtnPostError", "答案选项B有误"));
            }
        }

        [Fact]
        public void AddNodeShowsNoSavedNoteChecksTextAndShowsTheSaveReply()
        {
            using (AddNode dlg = new AddNode(Card(), ClassType.Paper, "p1"))
            {
                dlg.Show();
                Assert.Equal("请将此处换成你要添加的题目", Field<TextBox>(dlg, "txtNodes").Text);
                Assert.Equal("请输入" + User("certtype") + "号后内容", Submit(dlg, "txtNodes", "btnAdd", null));
                Assert.Equal("最大支持250汉字", Submit(dlg, "txtNodes", "btnAdd", new string('a', 501)));
                // The server saves nothing without the topic and text; the dialog reads any reply
                // but "NO" and "TOTYPE" as 提交成功 and stays open.
                Assert.Equal("提交成功", Submit(dlg, "txtNodes", "btnAdd", "指针先初始化再使用"));
                Assert.True(dlg.Visible);
            }
        }

        [Fact]
        public void AddCommentChecksTextAndShowsTheCommentReply()
        {
            TreeView tree = new TreeView();
            using (AddComment dlg = new AddComment(Card().Name, tree, new LMVScrollBar()))
            {
                dlg.Show();
                Assert.Equal(User("账号") + ",请输入要添加的评论!", Submit(dlg, "txtContent", "btnAdd", null));
                Assert.Equal("评论内容大于100个字符了，请修改", Submit(dlg, "txtContent", "btnAdd", new string('问', 34)));
                // Not "添加成功": the comment stays on the client, and the tree is not reloaded.
                Assert.Equal("添加失败,请重试！", Submit(dlg, "txtContent", "btnAdd", "为什么选B?"));
                Assert.Empty(tree.Nodes);
            }
        }

        // q101 (card 1 of p1) has 12 comments: page 1 shows 10 and 查看更多评论, which loads the rest.
        [Fact]
        public void CommentTreeShowsFirstPageAndLoadsMore()
        {
            Login("student1", "123456");
            string json = OAuthFunc.GetApiResult("API/Exam/GetPaperByTreeNodePaging/p1/0/100/0", "GET", null);
            using (TopicFrm frm = new TopicFrm(json, "p1", "第一章", OpenShowType.MainWindow, ClassType.Paper, null))
            {
                frm.Show();
                TreeView tree = Field<TreeView>(frm, "tvComment");
                Pump(() => tree.Nodes.Count > 0, 5000, false);
                Assert.Equal(11, tree.Nodes.Count);
                TreeNode more = tree.Nodes[10];
                Assert.Equal("查看更多评论", more.Text);
                frm.GetType().GetMethod("tvComment_NodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(frm, new object[] { tree, new TreeNodeMouseClickEventArgs(more, MouseButtons.Left, 1, 0, 0) });
                Assert.Equal(12, tree.Nodes.Count);
                Assert.StartsWith("褚五", tree.Nodes[11].Text);
            }
        }

        [Fact]
        public void FeedBackChecksTextAndShowsTheFeedbackReply()
        {
            Login("student1", "123456");
            using (FeedBackFrm dlg = new FeedBackFrm())
            {
                dlg.Show();
                Assert.Equal("请写下意见反馈...", Submit(dlg, "txtContent", "btnPOST", null));
                // X17: GET PostFeedBack without the text, so the server answers "failed feedback".
                Assert.Equal("反馈失败了..请重新尝试", Submit(dlg, "txtContent", "btnPOST", "题目很好"));
            }
        }
    }
}
