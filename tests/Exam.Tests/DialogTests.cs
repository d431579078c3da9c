/*
 * Each test drives one dialog through its private controls, found by name through Field, and
 * checks the text its labMessage shows after each click. Card and
 * CommentTreeShowsFirstPageAndLoadsMore log in and load paper p1 from the server. The dialogs then
 * post to that server. What the server stores or prints is checked afterwards, either by reopening
 * the dialog or through ExamServerFixture.Printed. Logins and the user row live in static state,
 * so the "server" collection keeps these tests from overlapping.
 */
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
    // through their own code against the stand-in server: each posts what was typed, the server
    // keeps or prints it, and the dialog shows the success reply.
    [Collection("server")]
    public class DialogTests
    {
        // A card of paper p1 (card 1 unless told), built as the TopicFrm constructor builds it.
        private static ListViewItem Card(int index = 0)
        {
            // Logging in sets OAuthUserInfo.UserInfo, which User later reads to build the expected
            // prompts.
            Login("student1", "123456");
            JObject jo = JsonConvert.DeserializeObject<JObject>(OAuthFunc.GetApiResult("API/Exam/GetPaperByTreeNodePaging/p1/0/100/0", "GET", null));
            // The reply's "content" field holds the questions as a JSON table in a string; an
            // index past its rows throws.
            DataRow row = JsonConvert.DeserializeObject<DataTable>(jo["content"].ToString()).Rows[index];
            Hashtable ht = new Hashtable { { "RecordInfo", row }, { "UserAnswer", "" }, { "AnswerState", "" }, { "PointsEarned", "" }, { "RevResult", "" } };
            return new ListViewItem { Name = row["ObjCode"].ToString(), Text = "1", Tag = ht };
        }

        // Puts text in the dialog's box (null: leaves the placeholder), clicks its button and
        // returns what its message label then shows.
        private static string Submit(Form dlg, string box, string button, string text)
        {
            // Null leaves the box's own text, so a first call exercises the dialog's empty-input
            // branch.
            if (text != null) Field<TextBox>(dlg, box).Text = text;
            Field<Button>(dlg, button).PerformClick();
            // Lets queued window messages run before the label is read.
            Application.DoEvents();
            return Field<Label>(dlg, "labMessage").Text;
        }

        private static string User(string column)
        {
            // Reads the named column of the first row that Login stored; a missing column throws.
            return OAuthUserInfo.UserInfo.Rows[0][column].ToString();
        }

        [Fact]
        public void PostErrorChecksTextAndSendsTheReport()
        {
            using (PostError dlg = new PostError(Card()))
            {
                dlg.Show();
                Assert.Equal("亲,用户" + User("userName") + "想要留言么?", Submit(dlg, "txtErrorContent", "BtnPostError", null));
                // 167 characters fall outside what the dialog accepts, as its reply shows.
                Assert.Equal("输入的字符过多。", Submit(dlg, "txtErrorContent", "BtnPostError", new string('错', 167)));
                // The chosen radio button sets the category that appears in the server's printed
                // line (其它).
                Field<RadioButton>(dlg, "rbtnOther").Checked = true;
                Assert.Equal("精英名单提交成功", Submit(dlg, "txtErrorContent", "BtnPostError", "答案选项B有误"));
                // The server prints from its own process, so the line is polled for up to 5
                // seconds and then asserted.
                Pump(() => ExamServerFixture.Printed("report 其它 on q101 from student1: 答案选项B有误"), 5000);
            }
        }

        [Fact]
        public void AddNodeChecksTextSavesTheNoteAndShowsItOnReopening()
        {
            using (AddNode dlg = new AddNode(Card(), ClassType.Paper, "p1"))
            {
                dlg.Show();
                Assert.Equal("请将此处换成你要添加的题目", Field<TextBox>(dlg, "txtNodes").Text);
                Assert.Equal("请输入" + User("certtype") + "号后内容", Submit(dlg, "txtNodes", "btnAdd", null));
                Assert.Equal("最大支持250汉字", Submit(dlg, "txtNodes", "btnAdd", new string('a', 501)));
                Assert.Equal("提交成功", Submit(dlg, "txtNodes", "btnAdd", "指针先初始化再使用"));
                // A successful add hides the dialog.
                Assert.False(dlg.Visible);
            }
            // A fresh dialog on the same card shows the saved note instead of the placeholder,
            // which proves the server kept it.
            using (AddNode dlg = new AddNode(Card(), ClassType.Paper, "p1"))
            {
                dlg.Show();
                Assert.Equal("指针先初始化再使用", Field<TextBox>(dlg, "txtNodes").Text);
            }
        }

        [Fact]
        public void AddCommentChecksTextAndPutsTheCommentFirst()
        {
            TreeView tree = new TreeView();
            // Card 2: card 1's comments are counted by CommentTreeShowsFirstPageAndLoadsMore.
            using (AddComment dlg = new AddComment(Card(1).Name, tree, new LMVScrollBar()))
            {
                dlg.Show();
                Assert.Equal(User("账号") + ",请输入要添加的评论!", Submit(dlg, "txtContent", "btnAdd", null));
                Assert.Equal("评论内容大于100个字符了，请修改", Submit(dlg, "txtContent", "btnAdd", new string('问', 34)));
                Assert.Equal("评论添加成功!", Submit(dlg, "txtContent", "btnAdd", "为什么选B?"));
                // The new comment is inserted at the top, and the previous first comment moves to
                // index 1.
                Assert.StartsWith(User("userName") + "  ", tree.Nodes[0].Text);
                Assert.EndsWith("\n为什么选B?", tree.Nodes[0].Text);
                Assert.EndsWith("\nprintf不是关键字。", tree.Nodes[1].Text);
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
                // No assertion here: the exact count is checked on the next line.
                Pump(() => tree.Nodes.Count > 0, 5000, false);
                Assert.Equal(11, tree.Nodes.Count);
                TreeNode more = tree.Nodes[10];
                Assert.Equal("查看更多评论", more.Text);
                // Calls the private click handler directly with a synthetic left click on the
                // 查看更多评论 node.
                frm.GetType().GetMethod("tvComment_NodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(frm, new object[] { tree, new TreeNodeMouseClickEventArgs(more, MouseButtons.Left, 1, 0, 0) });
                // The 10 comments plus the more node give 11 nodes; after loading, all 12 comments
                // show and the more node is gone, so the count is 12.
                Assert.Equal(12, tree.Nodes.Count);
                Assert.StartsWith("褚五", tree.Nodes[11].Text);
            }
        }

        [Fact]
        public void FeedBackChecksTextAndSendsTheFeedback()
        {
            // FeedBackFrm takes no card, so the test logs in itself to set the user named in the
            // printed line.
            Login("student1", "123456");
            using (FeedBackFrm dlg = new FeedBackFrm())
            {
                dlg.Show();
                Assert.Equal("请写下意见反馈...", Submit(dlg, "txtContent", "btnPOST", null));
                Assert.Equal("谢谢你的反馈..", Submit(dlg, "txtContent", "btnPOST", "题目很好"));
                Pump(() => ExamServerFixture.Printed("feedback from student1: 题目很好"), 5000);
            }
        }
    }
}
