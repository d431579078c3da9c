/*
 * Runs the main window of an exam-practice client. Tab switches are dispatched by tab text to
 * loaders that fill owner-drawn trees and then size each tree's custom scroll bar from its node
 * count. The "新增题库" tab builds a two-level category tree from a web API. A left click on a child
 * category asks for a display mode, stores it in Flag, and fills either listViewExShow or the
 * code-built tvZx with papers. Every way of opening a paper ends in a new TopicFrm built from the
 * first page of topics and, where chosen, saved progress. Hover links on tree rows open or clear
 * data, and a title-bar menu offers updates, feedback and switching user.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Exam.Model;
using Exam.App_Code;
using Exam.Controls;
using Exam.OAuth;
using Newtonsoft.Json;
using Paway.Windows.Forms;
using Paway.Win32;
using Newtonsoft.Json.Linq;
using Gdu.WinFormUI;
using Exam.Properties;
using Paway.Windows.Method;

namespace Exam
{
    /// <summary>
    /// 主程序窗体
    /// </summary>
    public partial class Mainfrm : MyDiyFrm
    {
        /// <summary>
        /// Built in code rather than in the designer. It shares Panel2 of
        /// splitContainerStandardExSelect with listViewExShow, and only one of the two is visible
        /// at a time, chosen by Flag in tvSelect_MouseClick.
        /// </summary>
        private Exam.Controls.TreeViewEx tvZx = new Exam.Controls.TreeViewEx();
        /// <summary>
        /// The login form passed to the constructor. It is shown again when the user picks the
        /// switch-user menu item.
        /// </summary>
        private UserLogin ULFrm = null;
        /// <summary>
        /// A single menu instance, cleared and refilled on each title-bar click.
        /// </summary>
        private ContextMenuStrip cms = new ContextMenuStrip();
        public List<ExamPaper> le = null;
        private WebController wc = new WebController();
        /// <summary>
        /// Category table from the last SelectData call. Its ID, Parent_ID and Name columns are
        /// what tvSelect is built from.
        /// </summary>
        public DataTable dt = null;
        /// <summary>
        /// A single placeholder label that SetHome adds to the home panel when the seven-day tree
        /// is empty and removes when it is not. Reusing one instance keeps repeated SetHome calls
        /// working on the same control.
        /// </summary>
        private Label lab = new Label();
        /// <summary>
        /// Display mode for paper browsing: 0 means list view (Paper type), 1 means tree
        /// (SubjectClass type). llab_MouseClick overwrites it from the server. It is sent as the
        /// last path segment of every paging request.
        /// </summary>
        public int Flag = 0;

        /// <summary>
        /// The UserLogin instance is kept so the window can hand control back to it later.
        /// </summary>
        public Mainfrm(UserLogin ul)
        {
            InitializeComponent();
            ULFrm = ul;
            // Owner drawing routes every item through listViewExShow_DrawItem, which paints the
            // icon and text itself.
            listViewExShow.OwnerDraw = true;
            ImageList imlist = new ImageList();
            // Icons are 72 by 72 in large-icon view. The list holds two images, at indices 0 and
            // 1.
            imlist.ImageSize = new Size(72, 72);
            imlist.ColorDepth = ColorDepth.Depth32Bit;
            imlist.Images.Add(Resources.文件);
            imlist.Images.Add(Resources.文件夹);
            listViewExShow.LargeImageList = imlist;
            listViewExShow.MultiSelect = false;
            listViewExShow.ShowItemToolTips = true;
            listViewExShow.View = View.LargeIcon;
            //由三个参数来指定窗体行为       
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);

            //将上面这个方法应用
            this.UpdateStyles();

            ShowIcon = false;
            IsResize = false;
            // Title-bar menu clicks are handled on MouseUp, not MouseClick.
            this.MouseUp += new MouseEventHandler(Mainfrm_MouseUp);
            this.BackColor = Color.FromArgb(59, 163, 231);
            #region 最近看1天
            scrollBarZx.AutoSize = true;
            scrollBarZx.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            // Binding makes scrollBarZx drive tvZx. Its Maximum is then kept in step by the expand
            // and collapse handlers below.
            scrollBarZx.BindControl = tvZx;
            tvZx.NodeOffset = 5;
            // Collapse is cancelled before it happens, so tvZx rows stay expanded once ExpandAll
            // has run.
            tvZx.BeforeCollapse += new TreeViewCancelEventHandler(tvZx_BeforeCollapse);
            tvZx.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(tvZx_NodeMouseDoubleClick);
            tvZx.NodeMouseClick += new TreeNodeMouseClickEventHandler(tvZx_NodeMouseClick);
            tvZx.AfterExpand += new TreeViewEventHandler(tvZx_AfterExpand);
            tvZx.AfterCollapse += new TreeViewEventHandler(tvZx_AfterCollapse);
            #endregion

            // tvZx starts hidden, and its bar is hidden too. tvSelect_MouseClick reveals them only
            // in mode 1.
            this.splitContainerStandardExSelect.Panel2.Controls.Add(this.tvZx);
            tvZx.Visible = false;
            this.scrollBarZx.Visible = false; ;//隐藏最近看一天的滚动条
        }
      
        #region 滚动条
        /// <summary>
        /// Setting Cancel on every BeforeCollapse means the user can never fold a tvZx node.
        /// </summary>
        void tvZx_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            e.Cancel = true;
        }
        /// <summary>
        /// 折叠事件
        /// </summary>
        void tvZx_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            // Removes the collapsed node's children from the scroll range. For example, collapsing
            // a node with 3 children turns a Maximum of 10 into 7. The thumb is recomputed as
            // visible rows, which is tree height divided by node height in integer division.
            this.scrollBarZx.Maximum -= e.Node.Nodes.Count;
            this.scrollBarZx.ThumbHeight = tvZx.Height / tvZx.NodeHeight;
        }
        /// <summary>
        ///展开事件
        /// </summary>
        void tvZx_AfterExpand(object sender, TreeViewEventArgs e)
        {
            // Adds the expanded node's child count to the range, mirroring the collapse handler. A
            // node with 4 children turns a Maximum of 2 into 6.
            this.scrollBarZx.Maximum += e.Node.Nodes.Count;
            this.scrollBarZx.ThumbHeight = tvZx.Height / tvZx.NodeHeight;
        }

         void tvZx_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {

        }
        /// <summary>
        /// Acts on the result code of PublicFunction.UpdateApplication, showing a MessageFrm for
        /// each of the three known codes. Any other code does nothing.
        /// </summary>
        public void UpdateApplication(bool isClose)
        {
            // The return code means 2 = an update exists, 1 = the check failed or this build is
            // newer (a test build), 0 = already current.
            switch (PublicFunction.UpdateApplication(false,this))
            {
                case 2://有可用更新
                    // Only OK launches the updater. Any other button, including cancel, quits the
                    // application.
                    DialogResult result = new MessageFrm("提示", "后台有程序更新，马上更新吗？", "确定", "放弃", "取消", false).ShowDialog(this);
                    if (result == DialogResult.OK)//更新并重启
                    {
                        string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                        // The updater receives the version and this process id as two arguments;
                        // it ends this process before replacing files.
                        PublicFunction.RunExec(Application.StartupPath + @"\自动更新.exe", version + " " + Process.GetCurrentProcess().Id.ToString());
                    }
                    else//直接退出
                    {
                        Application.Exit();
                    }
                    break;
                case 1://测试版本
                    DialogResult r= new MessageFrm("提示", "该程序为测试版本，请访问作者官方网站获取最新程序版本，马上访问吗？", "确定", "放弃", "取消", false).ShowDialog(this);
                     if (r == DialogResult.OK)//直接退出
                     {
                         Process.Start("http://www.examsite.example");
                     }
                     // In the test-build case the application quits whether or not the site was
                     // opened.
                     Application.Exit();
                    break;
                case 0://最新版
                    new MessageFrm("提示", "开始报沙尘暴了，当前为最新版！",  "确定", "放弃", "取消", false).ShowDialog(this);
                    break;
            }
        }
        #endregion

        #region 菜单事件
        private void Mainfrm_MouseUp(object sender, MouseEventArgs e)
        {
            ToolStripItem itemGoHomePage;
            ToolStripItem itemCheckUpdate;
            ToolStripItem itemResetSelectData;
            ToolStripItem itemLoginFeedback;
            ToolStripItem itemLoginReset;
            // TitleBarMenuRect and TitleBarMenuState come from the MyDiyFrm base. Only releases
            // inside that rectangle open the menu.
            if (this.TitleBarMenuRect.Contains(e.Location))
            {
                this.TitleBarMenuState = EMouseState.Checked;
                //鼠标左键事件
                if (e.Button == MouseButtons.Left)
                {
                    // Clearing first keeps repeated clicks from piling up duplicate items and
                    // handlers on the shared menu.
                    cms.Items.Clear();//先清空选项
                    itemLoginFeedback = new ToolStripMenuItem { Text = "反馈" };//先行创建菜单项
                    itemLoginFeedback.Click += new EventHandler(itemFeedback_Click);
                    itemCheckUpdate = new ToolStripMenuItem { Text = "检查更新" };//先行创建菜单项
                    itemCheckUpdate.Click += new EventHandler(itemCheckUpdate_Click);
                    itemResetSelectData = new ToolStripMenuItem { Text = "重新选择考试项目" };//先行创建菜单项
                    itemResetSelectData.Click += new EventHandler(itemResetSelectData_Click);
                    itemLoginReset = new ToolStripMenuItem { Text = "切换用户" };//先行创建菜单项
                    itemLoginReset.Click += new EventHandler(itemLoginReset_Click);
                    itemGoHomePage = new ToolStripMenuItem { Text = "访问网站主页" };//先行创建菜单项
                    itemGoHomePage.Click += new EventHandler(itemGoHomePage_Click);
                    //将菜单添加到菜单列表
                    cms.Items.Add(itemGoHomePage);
                    cms.Items.Add(itemLoginFeedback);
                    cms.Items.Add(itemCheckUpdate);
                    cms.Items.Add(itemResetSelectData);
                    cms.Items.Add(itemLoginReset);
                    // The menu appears at the click's X and just below the menu rectangle, since
                    // its Y is the rectangle's height.
                    cms.Show(this, new System.Drawing.Point(e.Location.X, this.TitleBarMenuRect.Height));
                }
            }
        }
        /// <summary>
        /// 进入官方网站
        /// </summary>
        void itemGoHomePage_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.examsite.example");
        }
        /// <summary>
        /// 切换用户
        /// </summary>
        void itemLoginReset_Click(object sender, EventArgs e)
        {
            // The stored login form is shown before this window closes, so the application keeps a
            // visible form.
            this.ULFrm.Show();
            this.Close();
        }
        /// <summary>
        /// 意见反馈
        /// </summary>
        void itemFeedback_Click(object sender, EventArgs e)
        {
            new FeedBackFrm().ShowDialog(this);
        }
        /// <summary>
        /// 检查更新
        /// </summary>
        void itemCheckUpdate_Click(object sender, EventArgs e)
        {
            // Runs the same update check and dialogs as at startup, including the quit paths.
            UpdateApplication(true);
        }
        /// <summary>
        /// 选择科目
        /// </summary>
        void itemResetSelectData_Click(object sender, EventArgs e)
        {
            // Opens the category chooser modally. The result is not read here; the "新增题库" tab
            // reloads categories when it is next selected.
            new UserSelectData().ShowDialog(this);
        }
        #endregion
        
        #region 初始化菜单与树形图标
        /// <summary>
        /// 在窗体加载时加载图标
        /// </summary>
        public void InitImageList()
        {
            // tvSelect gets two images. SelectData gives root nodes SelectedImageIndex 0 and child
            // nodes 1, pointing into this list.
            ImageList tvLeft = new ImageList();
            tvLeft.ColorDepth = ColorDepth.Depth32Bit;
            tvLeft.Images.Add(Resources.tvLeft1);
            tvLeft.Images.Add(Resources.tvLeft2);
            this.tvSelect.ImageList = tvLeft;

            ImageList tvMain = new ImageList();
            tvMain.ColorDepth = ColorDepth.Depth32Bit;
            tvMain.Images.Add(Resources._7Day);
            this.tvMainLeft.ImageList = tvMain;

            ImageList Image_tvError = new ImageList();
            Image_tvError.ColorDepth = ColorDepth.Depth32Bit;
            Image_tvError.Images.Add(Resources.ErrorTopic);
            this.tvError.ImageList = Image_tvError;

            ImageList Image_tvFavorite = new ImageList();
            Image_tvFavorite.ColorDepth = ColorDepth.Depth32Bit;
            Image_tvFavorite.Images.Add(Resources.fav);
            this.tvFavorite.ImageList = Image_tvFavorite;

            ImageList Image_tvNotes = new ImageList();
            Image_tvNotes.ColorDepth = ColorDepth.Depth32Bit;
            Image_tvNotes.Images.Add(Resources.Node);
            this.tvNodes.ImageList = Image_tvNotes;

            ImageList Image_tvZx = new ImageList();
            Image_tvZx.ColorDepth = ColorDepth.Depth32Bit;
            Image_tvZx.Images.Add(Resources.文件32);
            this.tvZx.ImageList = Image_tvZx;
            // tvExamLog reuses the same ImageList instance as tvMainLeft, so both show the same
            // icon.
            this.tvExamLog.ImageList=tvMain;
            
        }
        #endregion
        #region 初始化用户信息
        /// <summary>
        /// 根据保存的登录配置自动登录
        /// </summary>
        public bool InitUserInfo()
        {
            // Each entry is a string array in the order of the requested keys: index 0 user name,
            // 1 password, 2 last login time, 3 auto-login flag.
            List<string[]> configs = PublicFunction.GetAppConfigs("User", new string[] { "UserName", "Password", "LastLoginTime", "AutoLogin", "SavePassword" });
            // With no saved user, auto-login fails and the caller must show the login form.
            if (configs.Count < 1) return false;
            else
            {
                // Sorting is on the time as text, descending. The first entry is the most recent
                // login only when the stored format sorts chronologically as a string.
                configs = configs.OrderByDescending(p => p[2]).ToList();
                // Only the most recent user is tried. Auto-login runs only when its flag is
                // exactly the text "True".
                if (configs[0][3].Equals("True"))
                {
                    // The stored password carries a "#SAVED#" marker that is stripped before the
                    // value is sent.
                    string password = configs[0][1].Replace("#SAVED#", "");
                    OAuthFunc oauth = new OAuthFunc(configs[0][0], password);
                    Dictionary<string, string> values = new Dictionary<string, string>();
                    values.Add("UserName", configs[0][0]);
                    values.Add("Password", password);
                    string res = OAuthFunc.GetApiResult("api/User/Login", OAuthConfig.APP_METHOD_POST, values);
                    // Any occurrence of "false" anywhere in the response is treated as a failed
                    // login.
                    if (res.IndexOf("false") < 0)
                    {
                        // The login response becomes the shared user table. SelectData later reads
                        // Rows[0]["ID"] from it, so a successful login must come first.
                        OAuthUserInfo.UserInfo = JsonConvert.DeserializeObject<DataTable>(res);
                        return true;
                    }
                    else
                        return false;
                }
                else return false;
            }
        }
        /// <summary>
        /// Startup order: drop one tab, set icons, configure the list scroll bar, fill the home
        /// tab, then fetch the announcement in the background.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            this.StartPosition = FormStartPosition.CenterScreen;
            // Per the designer's add order, index 6 is tabPage_SSFD. The image at the same index
            // in the control's own image list is removed as well.
            tabControlExMain.TabPages.Remove(tabControlExMain.TabPages[6]);
            tabControlExMain.imglist.Images.RemoveAt(6);
            tabControlExMain.Update();
            InitImageList();
            ListViewScrollBar.SetNewTheme(new ThemeScrollbarDevStyle());
            // The width comes from the newly set theme's preferred thickness, so SetNewTheme must
            // run first.
            ListViewScrollBar.Width = ListViewScrollBar.XTheme.BestUndirectLen;
            ListViewScrollBar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            ListViewScrollBar.Height = listViewExShow.Height;
            // Places the bar flush against the right edge of the list view, level with its top.
            ListViewScrollBar.Location = new Point(listViewExShow.Width - ListViewScrollBar.Width, listViewExShow.Bounds.Y);
            ListViewScrollBar.SmallChange = 1;
            // The multiply runs before the integer division. With Maximum 100 and Height 480,
            // 100 * 35 / 480 is 7.
            ListViewScrollBar.LargeChange = ListViewScrollBar.Maximum * 35 / ListViewScrollBar.Height;
            // The bar's Value is treated as an item index. Both the wheel and drag paths end in
            // EnsureVisible on that index.
            ListViewScrollBar.Scroll += new EventHandler(ListViewScrollBar_Scroll);
            listViewExShow.MouseWheel += new MouseEventHandler(listViewExShow_MouseWheel);
            SetHome();
            //后台加载公告
            new Thread(() =>
            {
                // The announcement is fetched on a separate thread, so Form1_Load returns without
                // waiting for it. The label is handed over for filling.
                PublicFunction.GetAnnouncement(labWelCome);
                Thread.CurrentThread.Abort();
            }).Start();
        }
        /// <summary>
        /// Rebuilds tvSelect from the user's categories. When the first read fails, it offers the
        /// chooser and reads again after it closes.
        /// </summary>
        public void SelectData()
        {
            //根据用户读取相应的题库
            this.tvSelect.Nodes.Clear();
            // The request path is the SelectClass resource followed directly by the logged-in
            // user's ID.
            string res = OAuthFunc.GetApiResult(Resources.SelectClass + OAuthUserInfo.UserInfo.Rows[0]["ID"], "GET", null);
            // Only an exact "false" response counts as an error here.
            if (res.Equals("false"))//读取用户分类出错
            {
                // No means the user gave up choosing, and the application quits. Any other result
                // reads the categories again.
                DialogResult DR= new UserSelectData().ShowDialog(this);
                if (DR==DialogResult.No)//放弃选择分类情况
                {
                    Application.Exit();
                    return;
                }
             //采用了保存分类后无需重新登录
             res = OAuthFunc.GetApiResult(Resources.SelectClass + OAuthUserInfo.UserInfo.Rows[0]["ID"], "GET", null);//重新读取数据
            }
            else
                //重载此项
                OAuthUserInfo.IsLoadClass = true;
            // dt keeps the whole table for later use. The rows below are queried repeatedly
            // without copying.
            dt = JsonConvert.DeserializeObject<DataTable>(res);
            var rows = dt.AsEnumerable().Select(p => p);
            TreeNode nd;
            int count;
            foreach (var item in rows)//一级分类
            {
                // A row is a root when no row's ID equals its Parent_ID. For example, a row with
                // Parent_ID "0" is a root when no category has ID "0". This is a nested scan over
                // all rows for each row.
                count = rows.Where(p => p["ID"].ToString() == item["Parent_ID"].ToString()).Count();
                if (count == 0)
                {
                    nd = new TreeNode();
                    nd.Text = item["Name"].ToString();
                    nd.Tag = item["ID"];
                    nd.SelectedImageIndex = 0;
                    tvSelect.Nodes.Add(nd);
                }
            }
            // The second pass attaches every non-root row under a root. Only root nodes are
            // searched, so a row whose parent is itself a child gets no node.
            foreach (var item in rows)//二级分类
            {
                count = rows.Where(p => p["ID"].ToString() == item["Parent_ID"].ToString()).Count();
                if (count != 0)
                { 
                    //父节点选择
                    for (int i = 0; i < tvSelect.Nodes.Count; i++)
                    {
                        // The root's Tag holds the ID cell object, which is compared against the
                        // parent ID as a string.
                        if (tvSelect.Nodes[i].Tag.Equals(item["Parent_ID"].ToString()))
                        {
                            TreeNode node = new TreeNode(item["Name"].ToString());
                            node.Tag = item["ID"];
                            node.SelectedImageIndex = 1;
                            tvSelect.Nodes[i].Nodes.Add(node);
                        }
                    }
                }
            }
            this.lmvScrollBar1.Height = tvSelect.Height;
            // Maximum starts at the root count. ExpandAll below fires tvSelect_AfterExpand for
            // each expanded node, adding its children. Three roots with 4 and 2 children end at 3
            // + 4 + 2 = 9.
            this.lmvScrollBar1.Maximum = tvSelect.Nodes.Count;
            this.lmvScrollBar1.ThumbHeight = tvSelect.Height / tvSelect.ItemHeight;
            // Removing before adding keeps exactly one handler attached, because SelectData runs
            // on every visit to the tab.
            tvSelect.MouseWheel -= new MouseEventHandler(tvSelect_MouseWheel);
            tvSelect.MouseWheel += new MouseEventHandler(tvSelect_MouseWheel);
            tvSelect.AfterCollapse -= new TreeViewEventHandler(tvSelect_AfterCollapse);
            tvSelect.AfterCollapse += new TreeViewEventHandler(tvSelect_AfterCollapse);
            tvSelect.ExpandAll();
            tvSelect.Refresh();
        }
        /// <summary>
        /// 设置首页
        /// </summary>
        public void SetHome()
        {
            // Selecting tab 0 when another tab is active raises SelectedIndexChanged, whose "首页"
            // case calls SetHome again.
            tabControlExMain.SelectTab(0);
            UserCountInfo uc = PublicFunction.GetUserCountInfo();
            LabDataCount.Text = "题目数量：" + uc.TopicCount.ToString()+"题";
            LabErrorCount.Text = "上次试题错误数量：" + uc.ErrorCount.ToString()+"题";
            LabFavoritesCount.Text = "收藏题目数量：" + uc.FavCount.ToString()+"题";
            LabFinishCount.Text = "最近考试完成度：" + uc.FinishCount.ToString() + "题";
            // The unanswered count is total minus finished. With 200 topics and 50 finished it
            // shows 150.
            LabNoCount.Text = "未做题目数量：" + (uc.TopicCount - uc.FinishCount).ToString() + "题";
            RightProgress.XTheme = new ThemeProgressBarSoftGreen();
            // Integer percentage of finished topics: 50 of 200 gives (50 / 200.0) * 100 = 25. A
            // bank with no topics shows 0 instead of dividing by zero.
            this.ExamProgress.Percentage = uc.TopicCount > 0 ? (int)(((double)uc.FinishCount / uc.TopicCount) * 100) : 0;//进度
            // The accuracy ratio divides RightCount by the answered count, and is 0 when nothing
            // is answered yet.
            this.RightProgress.Percentage = uc.FinishCount > 0 ? (int)(((double)uc.RightCount / uc.FinishCount) * 100) : 0;//正确率
            SetLabColor();
            this.tvMainLeft.NodeHeight = 50;
            // The seven-day list is filled by PublicFunction, and the node count afterwards
            // decides which view is shown.
            PublicFunction.GetSevenDayProgess(this.tvMainLeft);
            // With no rows, the start button and the placeholder text above it replace the tree
            // and its scroll bar.
            if (this.tvMainLeft.Nodes.Count < 1)
            {
                this.btnStartExam.Visible = true;
                this.tvMainLeft.Visible = false;
                this.LeftScrollBar.Visible = false;
                lab.AutoSize = true;
                lab.Text = "您还没有选择考试项目！";
                lab.ForeColor = Color.FromArgb(122, 122, 122);
                lab.Location = new Point(btnStartExam.Location.X, this.btnStartExam.Location.Y - btnStartExam.Height / 2);
                this.splitContainerExMainLeft.Panel2.Controls.Add(lab);
            }
            else
            {
                this.btnStartExam.Visible = false;
                this.tvMainLeft.Visible = true;
                this.LeftScrollBar.Visible = true;
                // Removing the shared placeholder label undoes the Add in the empty case.
                this.splitContainerExMainLeft.Panel2.Controls.Remove(lab);
            }
            // Visible rows come from integer division. A 386-pixel tree with 50-pixel items fits
            // 7.
            this.LeftScrollBar.ThumbHeight = this.tvMainLeft.Height / this.tvMainLeft.ItemHeight;
            // The range is node count minus one. A single node gives 0, which hides the bar; five
            // nodes give 4.
            this.LeftScrollBar.Maximum = this.tvMainLeft.Nodes.Count > 0 ? this.tvMainLeft.Nodes.Count - 1 : 0;
            if (this.LeftScrollBar.Maximum < 1) this.LeftScrollBar.Visible = false;
            else this.LeftScrollBar.Visible = true;
            // The unsubscribe-then-subscribe pair keeps one handler per event across repeated
            // SetHome calls.
            this.tvMainLeft.MouseWheel -= new MouseEventHandler(tvMainLeft_MouseWheel);
            this.tvMainLeft.MouseWheel += new MouseEventHandler(tvMainLeft_MouseWheel);
            this.tvMainLeft.MouseMove -= new MouseEventHandler(tvMainLeft_MouseMove);
            this.tvMainLeft.MouseMove += new MouseEventHandler(tvMainLeft_MouseMove);
        }
        /// <summary>
        /// 设置信息显示的底色
        /// </summary>
        public void SetLabColor()
        {
            // Walks every control in the statistics panel. labInfo is styled green, bold and
            // larger, and every other label grey.
            for (int i = splitContainerEx1.Panel1.Controls.Count - 1; i >= 0; i--)
            {
                Control con = splitContainerEx1.Panel1.Controls[i];
                if (con is Label)
                {
                    Label label = (con as Label);
                    if (label.Name.Equals("labInfo")) { label.ForeColor = Color.FromArgb(0, 153, 0); label.Font = new Font("黑体", 12, FontStyle.Bold); }
                    else
                        label.ForeColor = Color.FromArgb(122, 122, 122);
                }
                // Every control in the panel, including the progress bars, ends up anchored to the
                // top only.
                con.Anchor = AnchorStyles.Top;
            }
            // The paint handler is attached once; SetLabColor runs on every SetHome.
            this.LabHeadInfo.Paint -= new PaintEventHandler(LabHeadInfo_Paint);
            this.LabHeadInfo.Paint += new PaintEventHandler(LabHeadInfo_Paint);
            this.LabHeadInfo.Padding = new Padding(10);
        }
        /// <summary>
        /// Paints a fixed two-part heading over LabHeadInfo, inside its 10-pixel padding set in
        /// SetLabColor.
        /// </summary>
        void LabHeadInfo_Paint(object sender, PaintEventArgs e)
        {
            Label label = (Label)sender;
            string str = "现在开始专业化考试准备吧！";
            // The text is split at the full-width exclamation mark. The part before it is drawn
            // large, and the part from the mark onward is drawn in the label's own font.
            string content = str.Substring(0, str.IndexOf("！"));
            string info = str.Substring(str.IndexOf("！"));
            Point p = new Point(label.Padding.Left, label.Padding.Top);
            using (Font big = new Font("黑体", 18, FontStyle.Bold)) TextRenderer.DrawText(e.Graphics, content, big,p, Color.Black);
            // The second line sits 36 pixels below the first, which leaves room for the 18-point
            // bold heading.
            p.Y += 36;
            TextRenderer.DrawText(e.Graphics, info, label.Font,p, Color.FromArgb(122, 122, 122));
        }

        #endregion
        #region 显示模式LinkLabel动态显示
        /// <summary>
        /// 树状结构鼠标移动进去显示模式控件
        /// </summary>
        private void treeViewEx1_MouseMove(object sender, MouseEventArgs e)
        {
            // Shared hover handler for the error, favorite, notes and log trees. It shows the open
            // and clear links only on the row under the pointer.
            TreeView tree = (TreeView)sender;
            // X is fixed at 25, so only the pointer's vertical position decides which row is hit.
            Point point = new Point(25, e.Y);
            for (int i = 0; i < tree.Nodes.Count; i++)
            {
                // Each node's Tag must be a Hashtable holding LinkLabels under "Config" and
                // "llabClear"; otherwise the cast or lookup fails.
                Hashtable value = tree.Nodes[i].Tag as Hashtable;
                LinkLabel llab = (LinkLabel)value["Config"];
                // Handlers are re-attached on every move. The remove-then-add pair keeps one
                // handler per link.
                llab.MouseClick -= new MouseEventHandler(llab_MouseClick);
                llab.MouseClick += new MouseEventHandler(llab_MouseClick);
                llab.Paint -= new PaintEventHandler(llab_Paint);
                llab.Paint += new PaintEventHandler(llab_Paint);


                LinkLabel llabClear = (LinkLabel)value["llabClear"];
                llabClear.MouseClick -= new MouseEventHandler(llabClear_MouseClick);
                llabClear.MouseClick += new MouseEventHandler(llabClear_MouseClick);
                llabClear.Paint -= new PaintEventHandler(llabClear_Paint);
                llabClear.Paint += new PaintEventHandler(llabClear_Paint);

                if (tree.Nodes[i].Bounds.Contains(point))
                {
                    llab.BringToFront();
                    // The link is raised and the tree lowered, so the link draws over the
                    // owner-drawn row.
                    tree.SendToBack();
                    //如果选中则显示绿色
                    if (tree.Nodes[i].IsSelected)
                    {
                        llab.BackColor = Color.FromArgb(237, 245, 254);
                        llabClear.BackColor = Color.FromArgb(237, 245, 254);
                    }
                    else
                    {
                        llab.BackColor = Color.White;
                        llabClear.BackColor = Color.White;
                    }
                    // Both links are centred vertically in the row. A 50-pixel row with a 12-pixel
                    // link offsets it 19 pixels from the row top. The clear link sits two link
                    // widths from the right edge, and the open link four.
                    llabClear.Location = new System.Drawing.Point(tree.Width - llabClear.Width * 2, tree.Nodes[i].Bounds.Y + (tree.ItemHeight - llabClear.Height) / 2);
                    llab.Location = new System.Drawing.Point(tree.Width - llab.Width * 4, tree.Nodes[i].Bounds.Y + (tree.ItemHeight - llab.Height) / 2);
                    llab.Show();
                    llabClear.Show();
                }
                else
                {
                    // Links for every other row are hidden, so at most one pair shows at a time.
                    llab.Hide();
                    llabClear.Hide();
                }
            }
        }
        /// <summary>
        /// Draws the link text itself in blue 9-point type at the label's padding origin.
        /// </summary>
        void llab_Paint(object sender, PaintEventArgs e)
        {
            LinkLabel llab = (LinkLabel)sender;
            Point p = new Point(llab.Padding.Left, llab.Padding.Top);
            using (Font font = new Font("宋体", 9, FontStyle.Regular)) using (SolidBrush brush = new SolidBrush(Color.FromArgb(0, 125, 221))) e.Graphics.DrawString(llab.Text, font, brush, p);
        }
        void llabClear_Paint(object sender, PaintEventArgs e)
        {
            LinkLabel llab = (LinkLabel)sender;
            Point p = new Point(llab.Padding.Left, llab.Padding.Top);
            using (Font font = new Font("宋体", 9, FontStyle.Regular)) using (SolidBrush brush = new SolidBrush(Color.FromArgb(0, 125, 221))) e.Graphics.DrawString(llab.Text, font, brush, p);
        }
        /// <summary>
        /// 清空数据链接
        /// </summary>
        private void llabClear_MouseClick(object sender, MouseEventArgs e)
        {
            // Asks first. Only OK continues to the clear call.
            DialogResult result= new MessageFrm("提示", "确定清空数据？", "确定", "放弃", "取消", false).ShowDialog(this);
            // Only OK goes on to clear the data.
            if(result!=DialogResult.OK)return;
            //获取Tag中的值
            LinkLabel llab = (LinkLabel)sender;
            // The link's Tag must be the DataRow of its record, with an ID column.
            DataRow dr = ((DataRow)llab.Tag);
            bool res = false;
            // The clear call is picked by the current tab's title. "首页" and "练习记录" both clear
            // progress. Any other title leaves res false and shows the failure message.
            switch (tabControlExMain.SelectedTab.Text)
            {
                case "错题强化":
                    res = PublicFunction.ClearError(dr["ID"].ToString());
                    break;
                case "收藏重温":
                    res = PublicFunction.ClearFavorite(dr["ID"].ToString());
                    break;
                case "自我备忘":
                    res = PublicFunction.ClearNodes(dr["ID"].ToString());
                    break;
                case "练习记录":
                    res = PublicFunction.ClearProgress(dr["ID"].ToString());
                    break;
                case "首页":
                    res = PublicFunction.ClearProgress(dr["ID"].ToString());
                    break;
                    
            }
            if (res)
                new MessageFrm("提示", "清空数据成功!", "确定", "放弃", "取消", false).ShowDialog(this);
            else
                new MessageFrm("提示", "清空数据失败,请检查网络!", "确定", "放弃", "取消", false).ShowDialog(this);
            // Posted with BeginInvoke, so the tab's list is rebuilt after this click handler has
            // returned rather than inside it.
            BeginInvoke((MethodInvoker)(() => tabControlExMain_SelectedIndexChanged(sender, e)));// 点击处理完后重新读取列表
        }
        /// <summary>
        /// 打开子窗体
        /// </summary>
        void llab_MouseClick(object sender, MouseEventArgs e)
        {
            //获取Tag中的值
            LinkLabel llab = (LinkLabel)sender;
            // The row comes from the link's Tag, the same as the clear handler.
            DataRow dr = ((DataRow)llab.Tag);
            string Topic="";
            ///Flag不为0；就是按科目整体进行练习准备,按照每日一测初始化，之后在初始化时若不为零会按分类加载练习
            Flag = PublicFunction.GetPaperFlag(dr["ID"].ToString());
            // Flag has already been refreshed from the server. Progress tabs pass the row to
            // LoadProgress, and other tabs fetch their topic list.
            switch (tabControlExMain.SelectedTab.Text)
            {
                case "错题强化":
                    Topic = PublicFunction.GetUserAllErrorTopics(dr["ID"].ToString());
                    break;
                case "收藏重温":
                    Topic = PublicFunction.GetFavoriteTopic(dr["ID"].ToString());
                    break;
                case "自我备忘":
                    Topic = PublicFunction.GetNodeTopics(dr["ID"].ToString());
                    break;
                case "练习记录":
                   // The progress tabs open their window inside LoadProgress and return, skipping
                   // the FavoriteWindow path below.
                   LoadProgress(dr);
                    return;
                case "首页":
                   LoadProgress(dr);
                    return;
                    
            }
            // Error, favorite and notes topics open as a FavoriteWindow of Paper type without
            // saved progress. Topic stays empty when the tab title matches none of the cases.
            TopicFrm frm = new TopicFrm(Topic, dr["ID"].ToString(), dr["PaperTitle"].ToString(), OpenShowType.FavoriteWindow, ClassType.Paper, null);
            frm.Show();           
        }
        /// <summary>
        /// Opens the first page of a record's topics together with its saved progress message.
        /// </summary>
        public void LoadProgress(DataRow dr)
        {
            int size = 100, index = 1;
            // With page size 100 and page index 1, skip is 100 * 0 = 0, so the request always asks
            // for the first 100 topics.
            int skip = size * (index - 1);
            // The path is the paging resource followed by ID/skip/size/Flag, for example
            // ID/0/100/0.
            string Topic = OAuthFunc.GetApiResult(Resources.GetPaperByTreeNodePaging + dr["ID"].ToString() + "/" + skip + "/" + size + "/" + Flag, "GET", null);
            //获取播放进度

            string MessageInfo = PublicFunction.CheckUserProgess(dr["ID"].ToString());
            // The progress response must deserialize to ShowMessage. Its Message is passed on as
            // the resume point.
            ShowMessage sm = JsonConvert.DeserializeObject<ShowMessage>(MessageInfo);

            // Flag 0 opens the record as a Paper, and any other value opens it as a SubjectClass.
            if (Flag == 0)
                new TopicFrm(Topic, dr["ID"].ToString(), dr["PaperTitle"].ToString(), OpenShowType.MainWindow, ClassType.Paper, sm.Message).Show();
            else
                new TopicFrm(Topic, dr["ID"].ToString(), dr["PaperTitle"].ToString(), OpenShowType.MainWindow, ClassType.SubjectClass, sm.Message).Show();
        }
        #endregion
        #region 显示--->Listview控件
        /// <summary>
        /// 自定义控件滚动事件
        /// </summary>
        void listViewExShow_MouseWheel(object sender, MouseEventArgs e)
        {
            // Translates wheel notches into scroll bar steps, then brings the matching item into
            // view.
            try
            {
                // One standard notch has a Delta of 120, so Count is 120 / 5 = 24 steps in either
                // direction.
                int Count = Math.Abs(e.Delta / 5);
                if (e.Delta > 0)//向前
                {
                    // Scrolling up clamps at 0. A Value of 10 with Count 24 becomes 0, not -14.
                    if (ListViewScrollBar.Value >= 0 && ListViewScrollBar.Value < Count)
                        ListViewScrollBar.Value = 0;
                    else
                        ListViewScrollBar.Value -= Count;
                }
                else//向后
                {
                    // Scrolling down clamps at Maximum. A Value of 90 with Count 24 and Maximum
                    // 100 gives pad 14, so Value becomes 100.
                    int pad = ListViewScrollBar.Value + Count - ListViewScrollBar.Maximum;
                    if (pad > 0)
                        ListViewScrollBar.Value = ListViewScrollBar.Maximum;
                    else
                        ListViewScrollBar.Value += Count;
                }
                // Value doubles as an item index, because tvSelect_MouseClick sets Maximum to the
                // item count minus one.
                listViewExShow.EnsureVisible(ListViewScrollBar.Value);
            }
            catch (Exception)
            {
            }
            // Exceptions from the adjustment are ignored, and the form is repainted either way.
            this.Invalidate();
        }
        /// <summary>
        /// 滚动条滑动事件
        /// </summary>
        void ListViewScrollBar_Scroll(object sender, EventArgs e)
        {
            // Skips an empty list and negative values, since Maximum is -1 when there are no
            // items.
            if (listViewExShow.Items.Count > 0 && ListViewScrollBar.Value > -1)
                listViewExShow.EnsureVisible(ListViewScrollBar.Value);
        }

        /// <summary>
        /// 折叠事件
        /// </summary>
        void tvSelect_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            // Same bookkeeping as tvZx_AfterCollapse, applied to tvSelect's bar.
            this.lmvScrollBar1.Maximum -= e.Node.Nodes.Count;
            this.lmvScrollBar1.ThumbHeight = tvSelect.Height / tvSelect.NodeHeight;
        }
        void tvSelect_MouseWheel(object sender, MouseEventArgs e)
        {
            // Moving focus to the bound scroll bar makes later wheel messages go to it rather than
            // the tree.
            this.lmvScrollBar1.Focus();
            this.tvSelect.Invalidate();
        }
        /// <summary>
        /// 展开事件
        /// </summary>
        void tvSelect_AfterExpand(object sender, TreeViewEventArgs e)
        {
            // Mirrors the collapse handler. During SelectData's ExpandAll, this is what grows
            // Maximum past the root count.
            this.lmvScrollBar1.Maximum += e.Node.Nodes.Count;
            this.lmvScrollBar1.ThumbHeight = tvSelect.Height / tvSelect.NodeHeight;
        }
        ///获取树形结构
        public void dg(TreeNode node, string WhereID, IEnumerable<DataRow> dr)
        {
            //定义一个新的DataRow集
           var children = dr.Where(p => p["Parent_ID"].ToString() == WhereID).Select(p => p);
            // Adds only the direct children of WhereID under node. Unlike dgNode, it does not
            // recurse.
            foreach (var item in children)
            {
                TreeNode node1 = new TreeNode(item["Name"].ToString());
                node1.Tag = item["ID"];
                node1.SelectedImageIndex = 1;
                node.Nodes.Add(node1);
            }
        }
        #endregion
        #region 其他操作
        private void splitContainerInfoEx1_SplitterMoving(object sender, SplitterCancelEventArgs e)
        {
            // While the splitter is dragged the cursor is NoMoveVert, and SplitterMoved restores
            // the default.
            Cursor.Current = System.Windows.Forms.Cursors.NoMoveVert;
        }
        private void splitContainerInfoEx1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        /// <summary>
        /// 双击TreeView节点事件
        /// </summary>
        void tvZx_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Opens a tvZx node's topics. The node's Tag is the paper or class ID, and the request
            // is the same first 100-topic page as LoadProgress.
            int size = 100, index = 1;
            int skip = size * (index - 1);
            string Topic = OAuthFunc.GetApiResult(Resources.GetPaperByTreeNodePaging + e.Node.Tag + "/" + skip + "/" + size + "/" + Flag, "GET", null);
            //如果答题小于1跳出

            JObject jo = JsonConvert.DeserializeObject<JObject>(Topic);
            // The response must be a JSON object with a numeric "total". A total of 0 only shows a
            // message.
            int total = (int)jo["total"];
            if (total < 1) new MessageFrm("提示", "当前科目还没有上传数据，难受啊！", "确定", "放弃", "取消", false).ShowDialog(this);
            else
            {
                //获取播放进度
                string MessageInfo = PublicFunction.CheckUserProgess(e.Node.Tag.ToString());
                ShowMessage sm = JsonConvert.DeserializeObject<ShowMessage>(MessageInfo);
                DialogResult dialog = DialogResult.No;
                // A Message of "false" means there is no saved progress. dialog then stays No, and
                // the paper opens fresh.
                if (!sm.Message.Equals("false"))
                {
                    MessageFrm messageFrm = new MessageFrm("提示", "您之前做了一些题目，要继续上次进度吗？", "确定", "否，重新开始", "取消", false);
                    dialog = messageFrm.ShowDialog(this);
                    if (dialog == DialogResult.Cancel) return;// 取消：进度不变，也不打开试卷
                    //如果注入重新开始按钮执行以下语句进行覆盖
                    if (dialog != DialogResult.OK)
                        PublicFunction.SendSetProgess(e.Node.Tag.ToString(), "1,1", ClassType.SubjectClass, null);
                }
                //如果服务器存在该题库
                if (!string.IsNullOrEmpty(jo.ToString()) && dialog == DialogResult.OK)
                {
                    // OK resumes, passing the saved progress message to TopicFrm.
                    TopicFrm frm = new TopicFrm(Topic, e.Node.Tag.ToString(), e.Node.Text, OpenShowType.MainWindow, ClassType.SubjectClass, sm.Message);
                    frm.Show();
                }
                else if (!string.IsNullOrEmpty(jo.ToString()) && dialog != DialogResult.OK)
                {
                    // The fresh-start path passes null progress, whether the progress was just
                    // reset or there was none.
                    TopicFrm frm = new TopicFrm(Topic, e.Node.Tag.ToString(), e.Node.Text, OpenShowType.MainWindow, ClassType.SubjectClass, null);
                    frm.Show();
                }
            }
        }
        /// <summary>
        /// 获取树形结构
        /// </summary>
        public void dgNode(TreeNode node, string WhereID, List<ExamPaper> dr)
        {
            // Recursively builds the paper tree under node. Children are ordered by title first,
            // but the final order comes from the SortByChines comparison used by sbcs.Sort.
            var children = dr.Where(p => p.Parent_ID == WhereID).OrderBy(p => p.PaperTitle).Select(p => p).ToList();
            //从小到大排序
            List<SortByChines> sbcs = new List<SortByChines>();
            foreach (var item in children)
            {
                sbcs.Add(PublicFunction.GetSort(item.PaperTitle, item.ID));
            }
            sbcs.Sort();
            foreach (var item in sbcs)
            {
                TreeNode node1 = new TreeNode(item.Name);
                node1.Tag = item.Tag;
                node1.SelectedImageIndex = 0;
                node.Nodes.Add(node1);
                // Recurses on each child's ID. Parent_ID links in the list must not form a cycle,
                // or the recursion never ends.
                dgNode(node1, node1.Tag.ToString(), dr);
            }
        }
        /// <summary>
        /// 单击TreeView节点事件
        /// </summary>
        void tvSelect_MouseClick(object sender, MouseEventArgs e)
        {
            // Left clicks on child categories load their papers in the mode the user picks.
            if (e.Button == MouseButtons.Left)
            {
                // GetNodeAt uses the click point, so the hit node is found without depending on
                // the selection.
                TreeNode node = tvSelect.GetNodeAt(e.Location);// MouseClick comes before the click selects the node

                // Root nodes are skipped: only nodes with a parent, the second-level categories,
                // load papers.
                if (e.Button == MouseButtons.Left && node != null && node.Parent != null)
                {
                    //该页展现答题状态
                    MessageFrm mess = new MessageFrm("提示", "该类试题一页展现", "确定", "单页展现", "取消", false);
                    DialogResult DR = mess.ShowDialog(this);
                    // OK picks the one-page list (Flag 0), No picks the tree view (Flag 1), and
                    // any other answer aborts before any request.
                    if (DR == DialogResult.OK)
                        Flag = 0;
                    else if (DR == DialogResult.No)
                        Flag = 1;
                    else
                        return;

                    Dictionary<string, string> values = new Dictionary<string, string>();
                    values.Add("ID", node.Tag.ToString());
                    values.Add("Flag",Flag.ToString());
                    // The category ID and mode are posted together. The response must deserialize
                    // to a list of ExamPaper.
                    string str = OAuthFunc.GetApiResult(Resources.GetPaperByTreeNode, OAuthConfig.APP_METHOD_POST, values);
                   
                    List<ExamPaper> exampaperlist = JsonConvert.DeserializeObject<List<ExamPaper>>(str);

                    if (Flag == 1)
                    {
                        this.tvZx.NodeHeight = 50;
                        tvZx.Dock = DockStyle.Fill;//停靠填充
                        tvZx.Nodes.Clear();
                        this.ListViewScrollBar.Visible = false;
                        this.listViewExShow.Visible = false;
                        tvZx.Visible = true;
                        scrollBarZx.Visible = true;//显示滚动条

                        //从小到大排序
                        List<ExamPaper> roots = exampaperlist.Where(p => p.Parent_ID == "0").OrderBy(p => p.PaperTitle).ToList();
                        List<SortByChines> sbcs = new List<SortByChines>();
                        foreach (var item in roots)
                        {
                            sbcs.Add(PublicFunction.GetSort(item.PaperTitle, item.ID));
                        }
                        sbcs.Sort();
                        foreach (var item in sbcs)
                        {
                            TreeNode node1 = new TreeNode();
                            node1.Text = item.Name;
                            node1.Tag = item.Tag;
                            node1.SelectedImageIndex = 0;
                            tvZx.Nodes.Add(node1);
                            dgNode(node1, item.Tag.ToString(), exampaperlist);
                        }
                        scrollBarZx.Height = tvZx.Height;
                        scrollBarZx.Location = new System.Drawing.Point(tvZx.Width - scrollBarZx.Width, 0);
                        // Visible rows again come from integer division of tree height by item
                        // height.
                        scrollBarZx.ThumbHeight = tvZx.Height / tvZx.ItemHeight;
                        // The range starts at the root count. The ExpandAll below adds children
                        // through tvZx_AfterExpand.
                        scrollBarZx.Maximum = tvZx.Nodes.Count > 0 ? tvZx.Nodes.Count : 0;
                        scrollBarZx.Value = 0;
                        if (scrollBarZx.Maximum < 1) scrollBarZx.Visible = false;
                        else scrollBarZx.Visible = true;
                        tvZx.MouseWheel -= new MouseEventHandler(tvZx_MouseWheel);
                        tvZx.MouseWheel += new MouseEventHandler(tvZx_MouseWheel);
                        // ExpandAll runs after Maximum is set, so each AfterExpand adds to the
                        // root count instead of being overwritten.
                        tvZx.ExpandAll();//展开所有
                        tvZx.Refresh();//刷新
                    }
                    else
                    {
                        this.listViewExShow.Items.Clear();
                        this.listViewExShow.Refresh();
                        tvZx.Visible = false;
                        this.ListViewScrollBar.Visible = true;
                        this.listViewExShow.Visible = true;
                        this.scrollBarZx.Visible = false;//影藏最近看一天滚动条  
                        // Papers are listed in descending title order.
                        var papers = exampaperlist.OrderByDescending(p => p.PaperTitle);
                        foreach (var item in papers)
                        {
                            string label = "";
                            // Every occurrence of the category name, the parent name, underscores
                            // and "题目" is removed. With parent "A" and category "B", the title
                            // "A_B_Set 3" becomes "Set 3".
                            string title = item.PaperTitle.Replace(node.Text, "").Replace(node.Parent.Text, "").Replace("_", "").Replace("题目", "");
                            // Labels longer than 12 characters are cut to 12 plus "...". The full
                            // title stays in the tooltip.
                            if (title.Length > 12) label = title.Substring(0, 12) + "..."; else label = title;
                            // Name holds the paper ID and Tag the ExamPaper, and the double-click
                            // handler reads both. DrawItem always draws image 0, whatever
                            // ImageIndex says.
                            ListViewItem listItem = new ListViewItem()
                            {
                                Name = item.ID,
                                Text = label,
                                Tag = item,
                                ImageIndex = 2
                            };
                            listItem.ToolTipText = item.PaperTitle;
                            this.listViewExShow.Items.Add(listItem);
                        }
                    }
                    // Runs in both modes. The range covers item indices 0 to count minus one,
                    // which the wheel and scroll handlers rely on.
                    this.ListViewScrollBar.Maximum = this.listViewExShow.Items.Count - 1;
                }
            }
        }
        void tvZx_MouseWheel(object sender, MouseEventArgs e)
        {
            // Focus moves to tvZx's bar so it receives the following wheel messages.
            this.scrollBarZx.Focus();
        }
        /// <summary>
        /// 双击打开子窗体
        /// </summary>
        /// <param name="e"></param>
        void listViewExShow_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            //获取播放进度
            ListViewItem item = listViewExShow.SelectedItems[0];
            // Only items tagged with an ExamPaper open anything.
            if (item.Tag is ExamPaper)
            {
                int size = 100, index = 1;
                int skip = size * (index - 1);
                // The item's Name is the paper ID, used for both the paging request and the
                // progress check.
                string Topic = OAuthFunc.GetApiResult(Resources.GetPaperByTreeNodePaging + item.Name + "/" + skip + "/" + size + "/" + Flag, "GET", null);
                JObject jo = JsonConvert.DeserializeObject<JObject>(Topic);
                int total = (int)jo["total"];
                if (total < 1) new MessageFrm("提示", "当前科目还没有上传数据，难受啊！", "确定", "放弃", "取消", false).ShowDialog(this);
                else
                {
                    string MessageInfo = PublicFunction.CheckUserProgess(item.Name);
                    ShowMessage sm = JsonConvert.DeserializeObject<ShowMessage>(MessageInfo);
                    DialogResult dialog = DialogResult.No;
                    if (!sm.Message.Equals("false"))//返回的播放进度不为空
                    {
                        MessageFrm messageFrm = new MessageFrm("提示", "您之前做了一些题目，要继续上次进度吗？", "确定", "否，重新开始", "取消", false);
                        dialog = messageFrm.ShowDialog(this);
                        if (dialog == DialogResult.Cancel) return;// 取消：进度不变，也不打开试卷
                        //如果注入重新开始按钮执行以下语句进行覆盖
                        if (dialog != DialogResult.OK)
                            PublicFunction.SendSetProgess(item.Name, "1,1", ClassType.Paper, null);
                    }
                    //如果服务器存在该题库
                    if (!string.IsNullOrEmpty(jo.ToString()) && dialog == DialogResult.OK)
                    {
                        // The tooltip holds the full title, which is used as the window title
                        // instead of the truncated label.
                        TopicFrm frm = new TopicFrm(Topic, item.Name, item.ToolTipText, OpenShowType.MainWindow, ClassType.Paper, sm.Message);
                        frm.Show();
                    }
                    else if (!string.IsNullOrEmpty(jo.ToString()) && dialog != DialogResult.OK)
                    {
                        TopicFrm frm = new TopicFrm(Topic, item.Name, item.ToolTipText, OpenShowType.MainWindow, ClassType.Paper, null);
                        frm.Show();
                    }
                }
            }

        }
        #endregion

        #region 初始化至测试题库
        private void qqButton1_Click(object sender, EventArgs e)
        {
            // Index 1 is tabPage_XZTK. Changing to it raises SelectedIndexChanged, which runs
            // SelectData.
            tabControlExMain.SelectedIndex = 1;
        }
        /// <summary>
        /// 改变listview样式
        /// </summary>
        private void listViewExShow_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // Custom item painting for listViewExShow. The bounds shrink by one pixel, so the
            // border fits inside the item.
            Rectangle rectangleItem = e.Bounds;
            rectangleItem.Width -= 1;
            rectangleItem.Height -= 1;
            // Selected items get a blue border, then a fill inset one pixel on each side, so the
            // border stays visible.
            if ((e.State & ListViewItemStates.Selected) != 0)
            {  //绘制边框          
                using (Pen border = new Pen(Color.FromArgb(125, 162, 206))) e.Graphics.DrawRectangle(border, rectangleItem);
                rectangleItem.X += 1;
                rectangleItem.Width -= 1;
                rectangleItem.Height -= 1;
                rectangleItem.Y += 1;
                using (SolidBrush fill = new SolidBrush(Color.FromArgb(215, 232, 252))) e.Graphics.FillRectangle(fill, rectangleItem);
            }

            // Outside Details view, the icon is centred horizontally, 2 pixels below the top. In a
            // 100-pixel-wide item a 72-pixel icon starts 14 pixels in.
            if (((ListView)sender).View != View.Details)
            {
                Font ItemFont = new Font("宋体", 9f, FontStyle.Regular);
                SolidBrush ItemFontColor = new SolidBrush(Color.Black);
                StringFormat ItemStrFormat = new StringFormat();
                ItemStrFormat.Alignment = StringAlignment.Center;
                //绘制文字及图标        
                e.Graphics.DrawImage(e.Item.ImageList.Images[0], new Point(rectangleItem.X + (rectangleItem.Width - e.Item.ImageList.Images[0].Width) / 2, rectangleItem.Y + 2));
                // The label is drawn centred, 4 pixels below the icon, at (top + 4 + icon height).
                e.Graphics.DrawString(e.Item.Text, ItemFont, ItemFontColor, new RectangleF(rectangleItem.Left, rectangleItem.Top + 4 + e.Item.ImageList.Images[0].Height, rectangleItem.Width, rectangleItem.Height), ItemStrFormat);
                ItemFont.Dispose();
                ItemFontColor.Dispose();
            }
        }
        #endregion
        #region 选项卡切换事件
        /// <summary>
        /// 选项卡切换事件
        /// </summary>
        private void tabControlExMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each tab reloads its data on every visit. The match is on the tab's visible title,
            // so renaming a tab breaks its case.
            switch (tabControlExMain.SelectedTab.Text)
            {
                case "错题强化":
                    // The error loader also receives the tab page itself.
                    PublicFunction.GetUserPaperError(tvError, this.tabControlExMain.SelectedTab);
                    this.tvError.NodeHeight = 50;
                    ErrorScrollBar.ThumbHeight = this.tvError.Height / this.tvError.ItemHeight;
                    // The same rule runs for all four tree tabs: Maximum is node count minus one,
                    // and the bar is hidden when it is under 1, meaning one row or none.
                    ErrorScrollBar.Maximum = this.tvError.Nodes.Count > 0 ? this.tvError.Nodes.Count - 1 : 0;
                    if (ErrorScrollBar.Maximum < 1) ErrorScrollBar.Visible = false;
                    else ErrorScrollBar.Visible = true;
                    this.tvError.MouseWheel -= new MouseEventHandler(tvError_MouseWheel);
                    this.tvError.MouseWheel += new MouseEventHandler(tvError_MouseWheel);
                    // The error tree attaches the shared hover handler directly, while the other
                    // tabs go through one-line wrappers.
                    this.tvError.MouseMove -= new MouseEventHandler(treeViewEx1_MouseMove);
                    this.tvError.MouseMove += new MouseEventHandler(treeViewEx1_MouseMove);
                    break;
                case "收藏重温":
                    this.tvFavorite.NodeHeight = 50;
                    PublicFunction.GetFavoritePaper(tvFavorite);
                    FavoriteScrollBar.ThumbHeight = this.tvFavorite.Height / this.tvFavorite.ItemHeight;
                    FavoriteScrollBar.Maximum = this.tvFavorite.Nodes.Count > 0 ? this.tvFavorite.Nodes.Count - 1 : 0;
                    if (FavoriteScrollBar.Maximum < 1) FavoriteScrollBar.Visible = false;
                    else FavoriteScrollBar.Visible = true;
                    this.tvFavorite.MouseWheel -= new MouseEventHandler(tvFavorite_MouseWheel);
                    this.tvFavorite.MouseWheel += new MouseEventHandler(tvFavorite_MouseWheel);
                    this.tvFavorite.MouseMove -= new MouseEventHandler(tvFavorite_MouseMove);
                    this.tvFavorite.MouseMove += new MouseEventHandler(tvFavorite_MouseMove);
                    break;
                case "自我备忘":
                    this.tvNodes.NodeHeight = 50;
                    PublicFunction.GetNodesPaper(tvNodes);
                    NodesScrollBar.ThumbHeight = this.tvNodes.Height / this.tvNodes.ItemHeight;
                    NodesScrollBar.Maximum = this.tvNodes.Nodes.Count > 0 ? this.tvNodes.Nodes.Count - 1 : 0;
                    if (NodesScrollBar.Maximum < 1) NodesScrollBar.Visible = false;
                    else NodesScrollBar.Visible = true;
                    this.tvNodes.MouseWheel -= new MouseEventHandler(tvNodes_MouseWheel);
                    this.tvNodes.MouseWheel += new MouseEventHandler(tvNodes_MouseWheel);
                    this.tvNodes.MouseMove -= new MouseEventHandler(tvNodes_MouseMove);
                    this.tvNodes.MouseMove += new MouseEventHandler(tvNodes_MouseMove);
                    break;
                case "练习记录":
                    this.tvExamLog.NodeHeight = 50;
                    PublicFunction.GetProgressPaper(tvExamLog);
                    LogScrollBar.ThumbHeight = this.tvExamLog.Height / this.tvExamLog.ItemHeight;
                    LogScrollBar.Maximum = this.tvExamLog.Nodes.Count > 0 ? this.tvExamLog.Nodes.Count - 1 : 0;
                    if (LogScrollBar.Maximum < 1) LogScrollBar.Visible = false;
                    else LogScrollBar.Visible = true;
                    this.tvExamLog.MouseWheel -= new MouseEventHandler(tvExamLog_MouseWheel);
                    this.tvExamLog.MouseWheel += new MouseEventHandler(tvExamLog_MouseWheel);
                    this.tvExamLog.MouseMove -= new MouseEventHandler(tvExamLog_MouseMove);
                    this.tvExamLog.MouseMove += new MouseEventHandler(tvExamLog_MouseMove);
                    break;
                case "首页":
                  // Returning to the first tab refreshes the home statistics and seven-day list.
                  SetHome();
                    break;
                case "新增题库":
                    // Visiting the category tab clears and rebuilds tvSelect from the server each
                    // time.
                    SelectData();
                    break;
            }
        }
        #endregion



        /// <summary>
        /// 鼠标移动时显示节点链接
        /// </summary>
        void tvMainLeft_MouseMove(object sender, MouseEventArgs e)
        {
            // Hover handler for the seven-day tree. It uses only the "Config" link, with no clear
            // link.
            TreeView tree = (TreeView)sender;
            
            for (int i = 0; i < tree.Nodes.Count; i++)
            {
                Hashtable value = tree.Nodes[i].Tag as Hashtable;
                LinkLabel llab = (LinkLabel)value["Config"];
                llab.MouseClick -= new MouseEventHandler(llab_MouseClick);
                llab.MouseClick += new MouseEventHandler(llab_MouseClick);
                llab.Paint -= new PaintEventHandler(llab_Paint);
                llab.Paint += new PaintEventHandler(llab_Paint);
                // As in the shared handler, X is fixed at 25, so only the row height band matters.
                Point point = new Point(25, e.Y);
                if (tree.Nodes[i].Bounds.Contains(point))
                {
                    llab.BringToFront();
                    tree.SendToBack();
                    //如果选中则显示绿色
                    if (tree.Nodes[i].IsSelected)
                        llab.BackColor = Color.FromArgb(237, 245, 254);
                    else
                        llab.BackColor = Color.White;
                    // The link sits one and a half link widths from the right. For a 628-pixel
                    // tree and a 60-pixel link that is 628 - 90 = 538.
                    llab.Location = new System.Drawing.Point(tree.Width - (llab.Width + llab.Width / 2), tree.Nodes[i].Bounds.Y + (tree.ItemHeight - llab.Height) / 2);
                    llab.Show();
                }
                else
                {
                    llab.Hide();
                }
            }
        }
        void tvMainLeft_MouseWheel(object sender, MouseEventArgs e)
        {
            this.LeftScrollBar.Focus();
        }
        void tvExamLog_MouseMove(object sender, MouseEventArgs e)
        {
            // The log, notes and favorite trees reuse the shared hover logic, with their own show
            // and clear links.
            treeViewEx1_MouseMove(sender, e);
        }
        void tvExamLog_MouseWheel(object sender, MouseEventArgs e)
        {
            this.LogScrollBar.Focus();
        }
        void tvNodes_MouseMove(object sender, MouseEventArgs e)
        {
            treeViewEx1_MouseMove(sender, e);
        }
        void tvNodes_MouseWheel(object sender, MouseEventArgs e)
        {
            this.NodesScrollBar.Focus();
        }
        void tvFavorite_MouseWheel(object sender, MouseEventArgs e)
        {
            this.FavoriteScrollBar.Focus();
        }
        void tvFavorite_MouseMove(object sender, MouseEventArgs e)
        {
            treeViewEx1_MouseMove(sender, e);
        }
        void tvError_MouseWheel(object sender, MouseEventArgs e)
        {
            this.ErrorScrollBar.Focus();
        }
        void Mainfrm_Resize(object sender, EventArgs e)
        {
            // Keeps both custom scroll bars as tall as the controls they sit beside after the form
            // is resized.
            this.ListViewScrollBar.Height = listViewExShow.Height;
            this.scrollBarZx.Height = this.tvZx.Height;
        }
        void Mainfrm_MouseClick(object sender, MouseEventArgs e)
        {
            // CloseRect comes from the MyDiyFrm base. Clicking it exits the whole application, not
            // just this window.
            if (CloseRect.Contains(e.Location))
                Application.Exit();
        }

    }
}
