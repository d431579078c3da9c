using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Exam.App_Code;
using Gdu.WinFormUI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using static Exam.Tests.ClientTestHelpers;

namespace Exam.Tests
{
    /// <summary>
    /// The main window after a login, built as UserLogin builds it, against the stand-in server. The
    /// lists are student1's seed history; each clear takes a paper the other tests do not read.
    /// Message boxes are answered from a timer: the next queued button, else 确定.
    /// </summary>
    [Collection("server")]
    public class MainfrmTests : IDisposable
    {
        private readonly MessageBoxAnswerer boxes;
        private readonly Queue<string> answers = new Queue<string>();
        private Mainfrm frm;

        public MainfrmTests()
        {
            boxes = new MessageBoxAnswerer(box =>
            {
                string button = answers.Count > 0 ? answers.Dequeue() : "确定";
                box.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
            });
        }

        public void Dispose()
        {
            boxes.Dispose();
            foreach (Form f in Application.OpenForms.OfType<Form>().Where(f => f is Mainfrm || f is TopicFrm).ToList()) f.Close();
            Application.DoEvents();
        }

        private void Open(string user, string password)
        {
            Login(user, password);
            frm = new Mainfrm(new UserLogin(false));
            frm.Show();
            Pump(() => Get<Label>("labWelCome").Text != "", 6000);
        }

        private T Get<T>(string field)
        {
            return Field<T>(frm, field);
        }

        /// <summary>Raises a mouse event on the control (OnMouseMove, OnMouseClick, ...), as a real one does.</summary>
        private static void Mouse(Control c, string on, int x, int y, int clicks = 1)
        {
            typeof(Control).GetMethod(on, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { new MouseEventArgs(clicks == 0 ? MouseButtons.None : MouseButtons.Left, clicks, x, y, 0) });
            Application.DoEvents();
        }

        private void Tab(string text)
        {
            TabControl tabs = Get<TabControl>("tabControlExMain");
            tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(p => p.Text == text);
            Application.DoEvents();
        }

        /// <summary>Hovers over the paper's row, checks its link shows, and clicks it.</summary>
        private static void ClickLink(TreeView tree, string paper, string key)
        {
            TreeNode node = tree.Nodes.Cast<TreeNode>().Single(n => ((DataRow)((LinkLabel)((Hashtable)n.Tag)["Config"]).Tag)["ID"].ToString() == paper);
            // The pointer itself goes there too: Mono repeats a mouse move where it is.
            Cursor.Position = tree.PointToScreen(new System.Drawing.Point(30, node.Bounds.Y + 5));
            Mouse(tree, "OnMouseMove", 30, node.Bounds.Y + 5, 0);
            LinkLabel link = (LinkLabel)((Hashtable)node.Tag)[key];
            Assert.True(link.Visible);
            Mouse(link, "OnMouseClick", 2, 2);
        }

        /// <summary>The practice window that opened: its paper, mode and class type, once its questions are loaded.</summary>
        private static TopicFrm Opened(string paper, OpenShowType mode, ClassType type)
        {
            TopicFrm topic = Application.OpenForms.OfType<TopicFrm>().Single();
            Assert.Equal(paper, Field<string>(topic, "PaperID"));
            Assert.Equal(mode, Field<OpenShowType>(topic, "OST"));
            Assert.Equal(type, Field<ClassType>(topic, "ClsType"));
            Thread th = Field<Thread>(topic, "th");
            Pump(() => th == null || !th.IsAlive, 6000);
            return topic;
        }

        private static string Progress(string paper)
        {
            return JsonConvert.DeserializeObject<ShowMessage>(PublicFunction.CheckUserProgess(paper)).Message;
        }

        // 首页: the counts and the two bars from GetUserCountInfo (accuracy = right of answered), the
        // announcement, and the recent list whose link resumes the paper at its saved progress; with
        // no practice yet (student2) the start button and its hint instead of the list.
        [Fact]
        public void HomeShowsCountsRecentPracticeAndAnnouncement()
        {
            Open("student1", "123456");
            JObject c = JObject.Parse(Api("GetUserCountInfo"));
            int topics = (int)c["TopicCount"], done = (int)c["FinishCount"];
            Assert.Equal(new[] { "题目数量：" + topics + "题", "上次试题错误数量：" + c["ErrorCount"] + "题", "收藏题目数量：" + c["FavCount"] + "题",
                "最近考试完成度：" + done + "题", "未做题目数量：" + (topics - done) + "题" },
                new[] { "LabDataCount", "LabErrorCount", "LabFavoritesCount", "LabFinishCount", "LabNoCount" }.Select(l => Get<Label>(l).Text));
            Assert.Equal(done * 100 / topics, Get<GMProgressBar>("ExamProgress").Percentage);
            Assert.Equal(done > 0 ? (int)c["RightCount"] * 100 / done : 0, Get<GMProgressBar>("RightProgress").Percentage);
            Assert.Equal("欢迎使用考试练习系统，祝学习顺利！", Get<Label>("labWelCome").Text);
            Assert.False(Get<Control>("btnStartExam").Visible);

            ClickLink(Get<TreeView>("tvMainLeft"), "p1", "Config");
            Assert.Equal(Progress("p1"), Field<string>(Opened("p1", OpenShowType.MainWindow, ClassType.Paper), "ProgressID"));

            frm.Close();
            Open("student2", "654321");
            Assert.Empty(Get<TreeView>("tvMainLeft").Nodes);
            Assert.True(Get<Control>("btnStartExam").Visible);
            Assert.Equal("您还没有选择考试项目！", Get<Label>("lab").Text);
            Assert.True(Get<Label>("lab").Visible);
            Get<Button>("btnStartExam").PerformClick();
            Application.DoEvents();
            Assert.Equal("新增题库", Get<TabControl>("tabControlExMain").SelectedTab.Text);
            Assert.Equal("二级Python", Get<TreeView>("tvSelect").Nodes[0].Nodes[0].Text);
        }

        // 新增题库: the subject tree nests its second level; a click on a subject lists its own papers
        // as icons (确定) or as a tree (单页展现); a double click on a paper with saved progress asks to
        // continue and opens it there, and 取消 on that question, in either view, leaves the progress
        // and opens nothing.
        [Fact]
        public void SubjectTreeNestsListsPapersAndOpensOne()
        {
            Open("student1", "123456");
            string progress = Progress("p1");
            Tab("新增题库");
            TreeView subjects = Get<TreeView>("tvSelect");
            Assert.Equal(new[] { "计算机等级考试/二级C语言", "会计资格考试/会计基础" },
                subjects.Nodes.Cast<TreeNode>().SelectMany(r => r.Nodes.Cast<TreeNode>().Select(n => r.Text + "/" + n.Text)));

            TreeNode subject = subjects.Nodes[0].Nodes[0];
            answers.Enqueue("单页展现");
            Mouse(subjects, "OnMouseClick", 30, subject.Bounds.Y + 5);
            TreeView tree = Field<TreeView>(frm, "tvZx");
            Assert.True(tree.Visible);
            Assert.Equal("p3", tree.Nodes.Cast<TreeNode>().Single(n => n.Tag.ToString() == "p2").Nodes[0].Tag);
            answers.Enqueue("取消");
            typeof(Mainfrm).GetMethod("tvZx_NodeMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm,
                new object[] { tree, new TreeNodeMouseClickEventArgs(tree.Nodes.Cast<TreeNode>().Single(n => n.Tag.ToString() == "p1"), MouseButtons.Left, 2, 0, 0) });

            Mouse(subjects, "OnMouseClick", 30, subject.Bounds.Y + 5);
            ListView papers = Get<ListView>("listViewExShow");
            Assert.True(papers.Visible && !tree.Visible);
            Assert.Equal(new[] { "p1", "p2", "p3" }, papers.Items.Cast<ListViewItem>().Select(i => i.Name).OrderBy(n => n));

            papers.Items["p1"].Selected = true;
            answers.Enqueue("取消");
            Mouse(papers, "OnMouseDoubleClick", 5, 5, 2);
            Assert.Empty(Application.OpenForms.OfType<TopicFrm>());
            Assert.Equal(progress, Progress("p1"));
            Mouse(papers, "OnMouseDoubleClick", 5, 5, 2);
            string ask = "您之前做了一些题目，要继续上次进度吗？";
            Assert.Equal(new[] { "该类试题一页展现", ask, "该类试题一页展现", ask, ask }, boxes.Messages);
            Assert.Equal(progress, Field<string>(Opened("p1", OpenShowType.MainWindow, ClassType.Paper), "ProgressID"));
        }

        // The papers' order in the tree (SortByChines): equal titles compare equal, both ways.
        [Fact]
        public void EqualPaperTitlesCompareEqual()
        {
            SortByChines first = PublicFunction.GetSort("二级C语言_第一章", "p1"), second = PublicFunction.GetSort("二级C语言_第一章", "p9");
            Assert.Equal(0, first.CompareTo(second));
            Assert.Equal(0, second.CompareTo(first));
        }

        // 错题强化 / 收藏重温 / 自我备忘 / 练习记录: a row's open link shows that paper's questions of the
        // list (练习记录: resumes the paper), its clear link asks, clears, says so and the row goes.
        [Theory]
        [InlineData("错题强化", "tvError", "p1", "GetUserAllErrorTopics")]
        [InlineData("收藏重温", "tvFavorite", "p2", "GetFavoriteTopic")]
        [InlineData("自我备忘", "tvNodes", "p1", "GetNodeTopics")]
        [InlineData("练习记录", "tvExamLog", "p5", null)]
        public void ListOpensAndClearsAPaper(string tab, string list, string paper, string topics)
        {
            Open("student1", "123456");
            Tab(tab);
            TreeView tree = Get<TreeView>(list);
            ClickLink(tree, paper, "Config");
            TopicFrm topic = Opened(paper, topics == null ? OpenShowType.MainWindow : OpenShowType.FavoriteWindow, ClassType.Paper);
            IEnumerable<string> cards = Field<ListView>(topic, "LVTitleCard").Items.Cast<ListViewItem>().Select(i => i.Name);
            if (topics == null) Assert.Equal(Progress(paper), Field<string>(topic, "ProgressID"));
            else Assert.Equal(JArray.Parse(Api(topics, paper)).Select(q => (string)q["ObjCode"]), cards);
            Assert.NotEmpty(cards);
            topic.Close();

            answers.Enqueue("取消");
            ClickLink(tree, paper, "llabClear");
            ClickLink(tree, paper, "llabClear");
            Assert.Equal(new[] { "确定清空数据？", "确定清空数据？", "清空数据成功!" }, boxes.Messages);
            Pump(() => tree.Nodes.Cast<TreeNode>().All(n => ((DataRow)((LinkLabel)((Hashtable)n.Tag)["Config"]).Tag)["ID"].ToString() != paper), 6000);
        }

        // 新增题库 for a user with no class (student3): the class choice (UserSelectData) opens with the
        // tree from userpermission/list; 确定 without a class asks for one, and with one confirms and
        // binds it, and the subject tree then shows the bound class.
        [Fact]
        public void NoClassMakesTheUserBindOneAndTheTreeShowsIt()
        {
            Open("student3", "333333");
            string chosen = null;
            var chooser = new System.Windows.Forms.Timer { Interval = 50 };
            chooser.Tick += (s, e) =>
            {
                UserSelectData dialog = Application.OpenForms.OfType<UserSelectData>().SingleOrDefault();
                TreeView tree = dialog == null ? null : Field<TreeView>(dialog, "tvSelectData");
                if (tree == null || tree.Nodes.Count == 0 || tree.Nodes[0].Nodes.Count == 0) return;
                chooser.Stop();
                Button ok = Field<Button>(dialog, "btnOK");
                ok.PerformClick();
                tree.Nodes[0].Checked = tree.Nodes[0].Nodes[1].Checked = true;
                chosen = tree.Nodes[0].Text + "/" + tree.Nodes[0].Nodes[1].Text;
                ok.PerformClick();
                // A refused bind leaves the dialog open: close it, so that the test fails rather than waits.
                dialog.Close();
            };
            chooser.Start();
            Tab("新增题库");
            chooser.Dispose();
            Assert.Equal(new[] { "请选择授权班级！", "您确定要授权班级为" + chosen.Split('/')[1] + "？", "班级授权成功！" }, boxes.Messages);
            TreeView subjects = Get<TreeView>("tvSelect");
            Assert.Equal(new[] { chosen }, subjects.Nodes.Cast<TreeNode>().SelectMany(r => r.Nodes.Cast<TreeNode>().Select(n => r.Text + "/" + n.Text)));
        }

        // 检查更新: the running version says so and stays; a newer one on the server offers the update
        // and a failed check the web site, and declining either quits.
        [Fact]
        public void CheckForUpdatesAnswersEachVersionCheck()
        {
            string url = PublicFunction.URL;
            int port = ExamServerFixture.FreePort();
            Process newer = ExamServerFixture.StartServer(port, "9.0.0.0");
            try
            {
                foreach (string server in new[] { url, "http://127.0.0.1:" + port, "http://127.0.0.1:1" })
                {
                    PublicFunction.URL = server;
                    Open("student1", "123456");
                    Mouse(frm, "OnMouseUp", frm.TitleBarMenuRect.X + 5, 5);
                    ContextMenuStrip menu = Field<ContextMenuStrip>(frm, "cms");
                    Assert.Equal(new[] { "访问网站主页", "反馈", "检查更新", "重新选择考试项目", "切换用户" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text));
                    menu.Close();
                    answers.Enqueue("放弃");
                    menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "检查更新").PerformClick();
                    for (int i = 0; i < 10; i++) Application.DoEvents();
                    Assert.Equal(server == url, !frm.IsDisposed && frm.Visible);
                    if (!frm.IsDisposed) frm.Close();
                }
                Assert.Equal(new[] { "开始报沙尘暴了，当前为最新版！", "后台有程序更新，马上更新吗？", "该程序为测试版本，请访问作者官方网站获取最新程序版本，马上访问吗？" }, boxes.Messages);
            }
            finally
            {
                PublicFunction.URL = url;
                newer.Kill();
            }
        }
    }
}
