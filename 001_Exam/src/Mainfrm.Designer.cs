namespace Exam
{
    partial class Mainfrm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Mainfrm));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tabControlExMain = new Exam.Controls.TabControlEx();
            this.tabPage_MY = new System.Windows.Forms.TabPage();
            this.splitContainerStandardEx1 = new Exam.Controls.SplitContainerStandardEx();
            this.splitContainerExMainLeft = new Exam.Controls.SplitContainerEx();
            this.LabHeadInfo = new System.Windows.Forms.Label();
            this.btnStartExam = new Paway.Windows.Forms.QQButton();
            this.LeftScrollBar = new Exam.Controls.LMVScrollBar();
            this.tvMainLeft = new Exam.Controls.TreeViewEx();
            this.splitContainerEx1 = new Exam.Controls.SplitContainerEx();
            this.LabDataCount = new System.Windows.Forms.Label();
            this.RightProgress = new Gdu.WinFormUI.GMProgressBar();
            this.LabFavoritesCount = new System.Windows.Forms.Label();
            this.ExamProgress = new Gdu.WinFormUI.GMProgressBar();
            this.labPrecision = new System.Windows.Forms.Label();
            this.LabErrorCount = new System.Windows.Forms.Label();
            this.labProgress = new System.Windows.Forms.Label();
            this.LabNoCount = new System.Windows.Forms.Label();
            this.LabFinishCount = new System.Windows.Forms.Label();
            this.labInfo = new System.Windows.Forms.Label();
            this.labWelCome = new System.Windows.Forms.Label();
            this.tabPage_XZTK = new System.Windows.Forms.TabPage();
            this.splitContainerStandardExSelect = new Exam.Controls.SplitContainerStandardEx();
            this.lmvScrollBar1 = new Exam.Controls.LMVScrollBar();
            this.tvSelect = new Exam.Controls.TreeViewEx();
            this.scrollBarZx = new Exam.Controls.LMVScrollBar();
            this.ListViewScrollBar = new Gdu.WinFormUI.GMVScrollBar();
            this.listViewExShow = new Exam.Controls.ListViewEx();
            this.tabPage_CTQH = new System.Windows.Forms.TabPage();
            this.ErrorScrollBar = new Exam.Controls.LMVScrollBar();
            this.tvError = new Exam.Controls.TreeViewEx();
            this.tabPage_SCST = new System.Windows.Forms.TabPage();
            this.FavoriteScrollBar = new Exam.Controls.LMVScrollBar();
            this.tvFavorite = new Exam.Controls.TreeViewEx();
            this.tabPage_ZTBJ = new System.Windows.Forms.TabPage();
            this.NodesScrollBar = new Exam.Controls.LMVScrollBar();
            this.tvNodes = new Exam.Controls.TreeViewEx();
            this.tabPage_LXJL = new System.Windows.Forms.TabPage();
            this.LogScrollBar = new Exam.Controls.LMVScrollBar();
            this.tvExamLog = new Exam.Controls.TreeViewEx();
            this.tabPage_SSFD = new System.Windows.Forms.TabPage();
            this.tabPage_SPJJ = new System.Windows.Forms.TabPage();
            this.labSPJJ = new System.Windows.Forms.Label();
            this.tabControlExMain.SuspendLayout();
            this.tabPage_MY.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerStandardEx1)).BeginInit();
            this.splitContainerStandardEx1.Panel1.SuspendLayout();
            this.splitContainerStandardEx1.Panel2.SuspendLayout();
            this.splitContainerStandardEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerExMainLeft)).BeginInit();
            this.splitContainerExMainLeft.Panel1.SuspendLayout();
            this.splitContainerExMainLeft.Panel2.SuspendLayout();
            this.splitContainerExMainLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerEx1)).BeginInit();
            this.splitContainerEx1.Panel1.SuspendLayout();
            this.splitContainerEx1.Panel2.SuspendLayout();
            this.splitContainerEx1.SuspendLayout();
            this.tabPage_XZTK.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerStandardExSelect)).BeginInit();
            this.splitContainerStandardExSelect.Panel1.SuspendLayout();
            this.splitContainerStandardExSelect.Panel2.SuspendLayout();
            this.splitContainerStandardExSelect.SuspendLayout();
            this.tabPage_CTQH.SuspendLayout();
            this.tabPage_SCST.SuspendLayout();
            this.tabPage_ZTBJ.SuspendLayout();
            this.tabPage_LXJL.SuspendLayout();
            this.tabPage_SPJJ.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            // 
            // tabControlExMain
            // 
            this.tabControlExMain.BackColor = System.Drawing.Color.Transparent;
            this.tabControlExMain.BaseColor = System.Drawing.Color.White;
            this.tabControlExMain.BorderColor = System.Drawing.Color.White;
            this.tabControlExMain.Controls.Add(this.tabPage_MY);
            this.tabControlExMain.Controls.Add(this.tabPage_XZTK);
            this.tabControlExMain.Controls.Add(this.tabPage_CTQH);
            this.tabControlExMain.Controls.Add(this.tabPage_SCST);
            this.tabControlExMain.Controls.Add(this.tabPage_ZTBJ);
            this.tabControlExMain.Controls.Add(this.tabPage_LXJL);
            this.tabControlExMain.Controls.Add(this.tabPage_SSFD);
            this.tabControlExMain.Controls.Add(this.tabPage_SPJJ);
            this.tabControlExMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlExMain.ImageList = this.imageList1;
            this.tabControlExMain.ItemSize = new System.Drawing.Size(74, 82);
            this.tabControlExMain.Location = new System.Drawing.Point(0, 30);
            this.tabControlExMain.Name = "tabControlExMain";
            this.tabControlExMain.Padding = new System.Drawing.Point(0, 0);
            this.tabControlExMain.PageColor = System.Drawing.Color.White;
            this.tabControlExMain.SelectedIndex = 0;
            this.tabControlExMain.Size = new System.Drawing.Size(900, 570);
            this.tabControlExMain.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControlExMain.TabIndex = 1;
            this.tabControlExMain.SelectedIndexChanged += new System.EventHandler(this.tabControlExMain_SelectedIndexChanged);
            // 
            // tabPage_MY
            // 
            this.tabPage_MY.BackColor = System.Drawing.Color.White;
            this.tabPage_MY.Controls.Add(this.splitContainerStandardEx1);
            this.tabPage_MY.Location = new System.Drawing.Point(4, 86);
            this.tabPage_MY.Name = "tabPage_MY";
            this.tabPage_MY.Size = new System.Drawing.Size(892, 480);
            this.tabPage_MY.TabIndex = 8;
            this.tabPage_MY.Text = "首页";
            // 
            // splitContainerStandardEx1
            // 
            this.splitContainerStandardEx1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainerStandardEx1.BaseColor = System.Drawing.Color.White;
            this.splitContainerStandardEx1.BorderColor = System.Drawing.Color.White;
            this.splitContainerStandardEx1.Cursor = System.Windows.Forms.Cursors.Default;
            this.splitContainerStandardEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerStandardEx1.IsShowButton = true;
            this.splitContainerStandardEx1.IsSplitterFixed = true;
            this.splitContainerStandardEx1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerStandardEx1.Name = "splitContainerStandardEx1";
            // 
            // splitContainerStandardEx1.Panel1
            // 
            this.splitContainerStandardEx1.Panel1.Controls.Add(this.splitContainerExMainLeft);
            this.splitContainerStandardEx1.Panel1.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            // 
            // splitContainerStandardEx1.Panel2
            // 
            this.splitContainerStandardEx1.Panel2.Controls.Add(this.splitContainerEx1);
            this.splitContainerStandardEx1.Size = new System.Drawing.Size(892, 480);
            this.splitContainerStandardEx1.SplitterDistance = 628;
            this.splitContainerStandardEx1.TabIndex = 1;
            // 
            // splitContainerExMainLeft
            // 
            this.splitContainerExMainLeft.Cursor = System.Windows.Forms.Cursors.Default;
            this.splitContainerExMainLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerExMainLeft.IsSplitterFixed = true;
            this.splitContainerExMainLeft.Location = new System.Drawing.Point(0, 5);
            this.splitContainerExMainLeft.Name = "splitContainerExMainLeft";
            this.splitContainerExMainLeft.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerExMainLeft.Panel1
            // 
            this.splitContainerExMainLeft.Panel1.Controls.Add(this.LabHeadInfo);
            // 
            // splitContainerExMainLeft.Panel2
            // 
            this.splitContainerExMainLeft.Panel2.Controls.Add(this.btnStartExam);
            this.splitContainerExMainLeft.Panel2.Controls.Add(this.LeftScrollBar);
            this.splitContainerExMainLeft.Panel2.Controls.Add(this.tvMainLeft);
            this.splitContainerExMainLeft.Size = new System.Drawing.Size(628, 475);
            this.splitContainerExMainLeft.SplitterDistance = 88;
            this.splitContainerExMainLeft.SplitterWidth = 1;
            this.splitContainerExMainLeft.TabIndex = 0;
            // 
            // LabHeadInfo
            // 
            this.LabHeadInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabHeadInfo.Location = new System.Drawing.Point(0, 0);
            this.LabHeadInfo.Name = "LabHeadInfo";
            this.LabHeadInfo.Size = new System.Drawing.Size(628, 88);
            this.LabHeadInfo.TabIndex = 0;
            // 
            // btnStartExam
            // 
            this.btnStartExam.AutoSize = true;
            this.btnStartExam.BackColor = System.Drawing.Color.Transparent;
            this.btnStartExam.DownImage = ((System.Drawing.Image)(resources.GetObject("btnStartExam.DownImage")));
            this.btnStartExam.Font = new System.Drawing.Font("黑体", 18.75F);
            this.btnStartExam.Image = null;
            this.btnStartExam.IsShowBorder = true;
            this.btnStartExam.Location = new System.Drawing.Point(194, 197);
            this.btnStartExam.MoveImage = ((System.Drawing.Image)(resources.GetObject("btnStartExam.MoveImage")));
            this.btnStartExam.Name = "btnStartExam";
            this.btnStartExam.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnStartExam.NormalImage")));
            this.btnStartExam.Size = new System.Drawing.Size(211, 69);
            this.btnStartExam.TabIndex = 0;
            this.btnStartExam.Text = "";
            this.btnStartExam.UseVisualStyleBackColor = false;
            this.btnStartExam.Click += new System.EventHandler(this.qqButton1_Click);
            // 
            // LeftScrollBar
            // 
            this.LeftScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.LeftScrollBar.AutoSize = true;
            this.LeftScrollBar.BindControl = this.tvMainLeft;
            this.LeftScrollBar.ColorBg = System.Drawing.Color.FromArgb(235, 243, 246);
            this.LeftScrollBar.ColorLine = System.Drawing.Color.FromArgb(220, 230, 240);
            this.LeftScrollBar.ImageDownArrow = ((System.Drawing.Image)(resources.GetObject("LeftScrollBar.ImageDownArrow")));
            this.LeftScrollBar.ImageThumb = ((System.Drawing.Image)(resources.GetObject("LeftScrollBar.ImageThumb")));
            this.LeftScrollBar.ImageUpArrow = ((System.Drawing.Image)(resources.GetObject("LeftScrollBar.ImageUpArrow")));
            this.LeftScrollBar.Location = new System.Drawing.Point(618, 0);
            this.LeftScrollBar.Maximum = 100;
            this.LeftScrollBar.Minimum = 100;
            this.LeftScrollBar.Name = "LeftScrollBar";
            this.LeftScrollBar.Size = new System.Drawing.Size(10, 386);
            this.LeftScrollBar.SmallChange = 10;
            this.LeftScrollBar.TabIndex = 1;
            this.LeftScrollBar.ThumbHeight = 10;
            this.LeftScrollBar.Value = 0;
            // 
            // tvMainLeft
            // 
            this.tvMainLeft.AlVScroll = null;
            this.tvMainLeft.BackColor = System.Drawing.Color.Transparent;
            this.tvMainLeft.BaseColor = System.Drawing.Color.White;
            this.tvMainLeft.BorderColor = System.Drawing.Color.White;
            this.tvMainLeft.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvMainLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvMainLeft.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.tvMainLeft.Location = new System.Drawing.Point(0, 0);
            this.tvMainLeft.Name = "tvMainLeft";
            this.tvMainLeft.NodeCollapseImage = null;
            this.tvMainLeft.NodeExpandedImage = null;
            this.tvMainLeft.NodeFont = new System.Drawing.Font("宋体", 9F);
            this.tvMainLeft.NodeHeight = 50;
            this.tvMainLeft.NodeImageSize = new System.Drawing.Size(16, 16);
            this.tvMainLeft.NodeOffset = 5;
            this.tvMainLeft.ShowLines = false;
            this.tvMainLeft.ShowPlusMinus = false;
            this.tvMainLeft.Size = new System.Drawing.Size(628, 386);
            this.tvMainLeft.TabIndex = 0;
            // 
            // splitContainerEx1
            // 
            this.splitContainerEx1.Cursor = System.Windows.Forms.Cursors.Default;
            this.splitContainerEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerEx1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerEx1.Name = "splitContainerEx1";
            this.splitContainerEx1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerEx1.Panel1
            // 
            this.splitContainerEx1.Panel1.Controls.Add(this.LabDataCount);
            this.splitContainerEx1.Panel1.Controls.Add(this.RightProgress);
            this.splitContainerEx1.Panel1.Controls.Add(this.LabFavoritesCount);
            this.splitContainerEx1.Panel1.Controls.Add(this.ExamProgress);
            this.splitContainerEx1.Panel1.Controls.Add(this.labPrecision);
            this.splitContainerEx1.Panel1.Controls.Add(this.LabErrorCount);
            this.splitContainerEx1.Panel1.Controls.Add(this.labProgress);
            this.splitContainerEx1.Panel1.Controls.Add(this.LabNoCount);
            this.splitContainerEx1.Panel1.Controls.Add(this.LabFinishCount);
            this.splitContainerEx1.Panel1.Controls.Add(this.labInfo);
            this.splitContainerEx1.Panel1.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            // 
            // splitContainerEx1.Panel2
            // 
            this.splitContainerEx1.Panel2.Controls.Add(this.labWelCome);
            this.splitContainerEx1.Panel2.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.splitContainerEx1.Size = new System.Drawing.Size(260, 480);
            this.splitContainerEx1.SplitterDistance = 299;
            this.splitContainerEx1.SplitterWidth = 1;
            this.splitContainerEx1.TabIndex = 0;
            // 
            // LabDataCount
            // 
            this.LabDataCount.AutoSize = true;
            this.LabDataCount.Location = new System.Drawing.Point(11, 270);
            this.LabDataCount.Name = "LabDataCount";
            this.LabDataCount.Size = new System.Drawing.Size(101, 12);
            this.LabDataCount.TabIndex = 21;
            this.LabDataCount.Text = "";
            // 
            // RightProgress
            // 
            this.RightProgress.Location = new System.Drawing.Point(85, 79);
            this.RightProgress.Name = "RightProgress";
            this.RightProgress.Size = new System.Drawing.Size(162, 23);
            this.RightProgress.TabIndex = 17;
            this.RightProgress.TabStop = false;
            this.RightProgress.XTheme = null;
            // 
            // LabFavoritesCount
            // 
            this.LabFavoritesCount.AutoSize = true;
            this.LabFavoritesCount.Location = new System.Drawing.Point(11, 235);
            this.LabFavoritesCount.Name = "LabFavoritesCount";
            this.LabFavoritesCount.Size = new System.Drawing.Size(101, 12);
            this.LabFavoritesCount.TabIndex = 20;
            this.LabFavoritesCount.Text = "";
            // 
            // ExamProgress
            // 
            this.ExamProgress.Location = new System.Drawing.Point(85, 43);
            this.ExamProgress.Name = "ExamProgress";
            this.ExamProgress.Size = new System.Drawing.Size(162, 23);
            this.ExamProgress.TabIndex = 16;
            this.ExamProgress.TabStop = false;
            this.ExamProgress.XTheme = null;
            // 
            // labPrecision
            // 
            this.labPrecision.AutoSize = true;
            this.labPrecision.Location = new System.Drawing.Point(11, 90);
            this.labPrecision.Name = "labPrecision";
            this.labPrecision.Size = new System.Drawing.Size(53, 12);
            this.labPrecision.TabIndex = 14;
            this.labPrecision.Text = "";
            // 
            // LabErrorCount
            // 
            this.LabErrorCount.AutoSize = true;
            this.LabErrorCount.Location = new System.Drawing.Point(11, 130);
            this.LabErrorCount.Name = "LabErrorCount";
            this.LabErrorCount.Size = new System.Drawing.Size(89, 12);
            this.LabErrorCount.TabIndex = 19;
            this.LabErrorCount.Text = "";
            // 
            // labProgress
            // 
            this.labProgress.AutoSize = true;
            this.labProgress.Location = new System.Drawing.Point(11, 54);
            this.labProgress.Name = "labProgress";
            this.labProgress.Size = new System.Drawing.Size(65, 12);
            this.labProgress.TabIndex = 13;
            this.labProgress.Text = "";
            // 
            // LabNoCount
            // 
            this.LabNoCount.AutoSize = true;
            this.LabNoCount.Location = new System.Drawing.Point(11, 165);
            this.LabNoCount.Name = "LabNoCount";
            this.LabNoCount.Size = new System.Drawing.Size(89, 12);
            this.LabNoCount.TabIndex = 18;
            this.LabNoCount.Text = "";
            // 
            // LabFinishCount
            // 
            this.LabFinishCount.AutoSize = true;
            this.LabFinishCount.Location = new System.Drawing.Point(11, 200);
            this.LabFinishCount.Name = "LabFinishCount";
            this.LabFinishCount.Size = new System.Drawing.Size(89, 12);
            this.LabFinishCount.TabIndex = 15;
            this.LabFinishCount.Text = "";
            // 
            // labInfo
            // 
            this.labInfo.AutoSize = true;
            this.labInfo.Location = new System.Drawing.Point(83, 14);
            this.labInfo.Name = "labInfo";
            this.labInfo.Size = new System.Drawing.Size(77, 12);
            this.labInfo.TabIndex = 12;
            this.labInfo.Text = "";
            // 
            // labWelCome
            // 
            this.labWelCome.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labWelCome.Location = new System.Drawing.Point(0, 5);
            this.labWelCome.Margin = new System.Windows.Forms.Padding(5);
            this.labWelCome.Name = "labWelCome";
            this.labWelCome.Padding = new System.Windows.Forms.Padding(10);
            this.labWelCome.Size = new System.Drawing.Size(260, 175);
            this.labWelCome.TabIndex = 1;
            this.labWelCome.Text = "";
            // 
            // tabPage_XZTK
            // 
            this.tabPage_XZTK.BackColor = System.Drawing.Color.White;
            this.tabPage_XZTK.Controls.Add(this.splitContainerStandardExSelect);
            this.tabPage_XZTK.Location = new System.Drawing.Point(4, 86);
            this.tabPage_XZTK.Name = "tabPage_XZTK";
            this.tabPage_XZTK.Size = new System.Drawing.Size(892, 480);
            this.tabPage_XZTK.TabIndex = 9;
            this.tabPage_XZTK.Text = "新增题库";
            // 
            // splitContainerStandardExSelect
            // 
            this.splitContainerStandardExSelect.BackColor = System.Drawing.Color.Transparent;
            this.splitContainerStandardExSelect.BaseColor = System.Drawing.Color.White;
            this.splitContainerStandardExSelect.BorderColor = System.Drawing.Color.White;
            this.splitContainerStandardExSelect.Cursor = System.Windows.Forms.Cursors.Default;
            this.splitContainerStandardExSelect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerStandardExSelect.IsShowButton = false;
            this.splitContainerStandardExSelect.Location = new System.Drawing.Point(0, 0);
            this.splitContainerStandardExSelect.Name = "splitContainerStandardExSelect";
            // 
            // splitContainerStandardExSelect.Panel1
            // 
            this.splitContainerStandardExSelect.Panel1.Controls.Add(this.lmvScrollBar1);
            this.splitContainerStandardExSelect.Panel1.Controls.Add(this.tvSelect);
            // 
            // splitContainerStandardExSelect.Panel2
            // 
            this.splitContainerStandardExSelect.Panel2.Controls.Add(this.scrollBarZx);
            this.splitContainerStandardExSelect.Panel2.Controls.Add(this.ListViewScrollBar);
            this.splitContainerStandardExSelect.Panel2.Controls.Add(this.listViewExShow);
            this.splitContainerStandardExSelect.Size = new System.Drawing.Size(892, 480);
            this.splitContainerStandardExSelect.SplitterDistance = 242;
            this.splitContainerStandardExSelect.TabIndex = 3;
            // 
            // lmvScrollBar1
            // 
            this.lmvScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.lmvScrollBar1.AutoSize = true;
            this.lmvScrollBar1.BindControl = this.tvSelect;
            this.lmvScrollBar1.ColorBg = System.Drawing.Color.FromArgb(235, 243, 246);
            this.lmvScrollBar1.ColorLine = System.Drawing.Color.FromArgb(220, 230, 240);
            this.lmvScrollBar1.ImageDownArrow = ((System.Drawing.Image)(resources.GetObject("lmvScrollBar1.ImageDownArrow")));
            this.lmvScrollBar1.ImageThumb = ((System.Drawing.Image)(resources.GetObject("lmvScrollBar1.ImageThumb")));
            this.lmvScrollBar1.ImageUpArrow = ((System.Drawing.Image)(resources.GetObject("lmvScrollBar1.ImageUpArrow")));
            this.lmvScrollBar1.Location = new System.Drawing.Point(232, 0);
            this.lmvScrollBar1.Maximum = 100;
            this.lmvScrollBar1.Minimum = 100;
            this.lmvScrollBar1.Name = "lmvScrollBar1";
            this.lmvScrollBar1.Size = new System.Drawing.Size(10, 480);
            this.lmvScrollBar1.SmallChange = 10;
            this.lmvScrollBar1.TabIndex = 1;
            this.lmvScrollBar1.ThumbHeight = 10;
            this.lmvScrollBar1.Value = 0;
            // 
            // tvSelect
            // 
            this.tvSelect.AlVScroll = null;
            this.tvSelect.BackColor = System.Drawing.Color.Transparent;
            this.tvSelect.BaseColor = System.Drawing.Color.White;
            this.tvSelect.BorderColor = System.Drawing.Color.White;
            this.tvSelect.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvSelect.Cursor = System.Windows.Forms.Cursors.Default;
            this.tvSelect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvSelect.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.tvSelect.Location = new System.Drawing.Point(0, 0);
            this.tvSelect.Name = "tvSelect";
            this.tvSelect.NodeCollapseImage = null;
            this.tvSelect.NodeExpandedImage = null;
            this.tvSelect.NodeFont = new System.Drawing.Font("宋体", 9F);
            this.tvSelect.NodeHeight = 30;
            this.tvSelect.NodeImageSize = new System.Drawing.Size(16, 16);
            this.tvSelect.NodeOffset = 5;
            this.tvSelect.ShowLines = false;
            this.tvSelect.ShowPlusMinus = false;
            this.tvSelect.ShowRootLines = false;
            this.tvSelect.Size = new System.Drawing.Size(242, 480);
            this.tvSelect.TabIndex = 0;
            this.tvSelect.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.tvSelect_AfterExpand);
            this.tvSelect.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tvSelect_MouseClick);
            // 
            // scrollBarZx
            // 
            this.scrollBarZx.AutoSize = true;
            this.scrollBarZx.BindControl = null;
            this.scrollBarZx.ColorBg = System.Drawing.Color.FromArgb(235, 243, 246);
            this.scrollBarZx.ColorLine = System.Drawing.Color.FromArgb(220, 230, 240);
            this.scrollBarZx.ImageDownArrow = ((System.Drawing.Image)(resources.GetObject("scrollBarZx.ImageDownArrow")));
            this.scrollBarZx.ImageThumb = ((System.Drawing.Image)(resources.GetObject("scrollBarZx.ImageThumb")));
            this.scrollBarZx.ImageUpArrow = ((System.Drawing.Image)(resources.GetObject("scrollBarZx.ImageUpArrow")));
            this.scrollBarZx.Location = new System.Drawing.Point(106, 136);
            this.scrollBarZx.Maximum = 100;
            this.scrollBarZx.Minimum = 100;
            this.scrollBarZx.Name = "scrollBarZx";
            this.scrollBarZx.Size = new System.Drawing.Size(10, 150);
            this.scrollBarZx.SmallChange = 10;
            this.scrollBarZx.TabIndex = 2;
            this.scrollBarZx.ThumbHeight = 10;
            this.scrollBarZx.Value = 0;
            // 
            // ListViewScrollBar
            // 
            this.ListViewScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.ListViewScrollBar.LargeChange = 10;
            this.ListViewScrollBar.Location = new System.Drawing.Point(633, 0);
            this.ListViewScrollBar.MiddleButtonLengthPercentage = 10;
            this.ListViewScrollBar.Name = "ListViewScrollBar";
            this.ListViewScrollBar.Size = new System.Drawing.Size(13, 480);
            this.ListViewScrollBar.SmallChange = 1;
            this.ListViewScrollBar.TabIndex = 1;
            this.ListViewScrollBar.TabStop = false;
            // 
            // listViewExShow
            // 
            this.listViewExShow.AlVScroll = null;
            this.listViewExShow.BackColor = System.Drawing.Color.Transparent;
            this.listViewExShow.BaseColor = System.Drawing.Color.White;
            this.listViewExShow.BorderColor = System.Drawing.Color.White;
            this.listViewExShow.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewExShow.Cursor = System.Windows.Forms.Cursors.Default;
            this.listViewExShow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewExShow.Location = new System.Drawing.Point(0, 0);
            this.listViewExShow.Name = "listViewExShow";
            this.listViewExShow.Size = new System.Drawing.Size(646, 480);
            this.listViewExShow.TabIndex = 0;
            this.listViewExShow.UseCompatibleStateImageBehavior = false;
            this.listViewExShow.VerticalScrollbar = false;
            this.listViewExShow.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.listViewExShow_DrawItem);
            this.listViewExShow.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewExShow_MouseDoubleClick);
            // 
            // tabPage_CTQH
            // 
            this.tabPage_CTQH.BackColor = System.Drawing.Color.White;
            this.tabPage_CTQH.Controls.Add(this.ErrorScrollBar);
            this.tabPage_CTQH.Controls.Add(this.tvError);
            this.tabPage_CTQH.Location = new System.Drawing.Point(4, 86);
            this.tabPage_CTQH.Name = "tabPage_CTQH";
            this.tabPage_CTQH.Size = new System.Drawing.Size(892, 480);
            this.tabPage_CTQH.TabIndex = 5;
            this.tabPage_CTQH.Text = "错题强化";
            // 
            // ErrorScrollBar
            // 
            this.ErrorScrollBar.AutoSize = true;
            this.ErrorScrollBar.BindControl = this.tvError;
            this.ErrorScrollBar.ColorBg = System.Drawing.Color.FromArgb(235, 243, 246);
            this.ErrorScrollBar.ColorLine = System.Drawing.Color.FromArgb(220, 230, 240);
            this.ErrorScrollBar.ImageDownArrow = ((System.Drawing.Image)(resources.GetObject("ErrorScrollBar.ImageDownArrow")));
            this.ErrorScrollBar.ImageThumb = ((System.Drawing.Image)(resources.GetObject("ErrorScrollBar.ImageThumb")));
            this.ErrorScrollBar.ImageUpArrow = ((System.Drawing.Image)(resources.GetObject("ErrorScrollBar.ImageUpArrow")));
            this.ErrorScrollBar.Location = new System.Drawing.Point(882, 0);
            this.ErrorScrollBar.Maximum = 100;
            this.ErrorScrollBar.Minimum = 100;
            this.ErrorScrollBar.Name = "ErrorScrollBar";
            this.ErrorScrollBar.Size = new System.Drawing.Size(10, 480);
            this.ErrorScrollBar.SmallChange = 10;
            this.ErrorScrollBar.TabIndex = 1;
            this.ErrorScrollBar.ThumbHeight = 10;
            this.ErrorScrollBar.Value = 0;
            // 
            // tvError
            // 
            this.tvError.AlVScroll = null;
            this.tvError.BackColor = System.Drawing.Color.Transparent;
            this.tvError.BaseColor = System.Drawing.Color.White;
            this.tvError.BorderColor = System.Drawing.Color.White;
            this.tvError.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvError.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvError.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.tvError.Location = new System.Drawing.Point(0, 0);
            this.tvError.Name = "tvError";
            this.tvError.NodeCollapseImage = null;
            this.tvError.NodeExpandedImage = null;
            this.tvError.NodeFont = new System.Drawing.Font("宋体", 9F);
            this.tvError.NodeHeight = 50;
            this.tvError.NodeImageSize = new System.Drawing.Size(16, 16);
            this.tvError.NodeOffset = 5;
            this.tvError.ShowLines = false;
            this.tvError.ShowPlusMinus = false;
            this.tvError.Size = new System.Drawing.Size(892, 480);
            this.tvError.TabIndex = 0;
            // 
            // tabPage_SCST
            // 
            this.tabPage_SCST.BackColor = System.Drawing.Color.White;
            this.tabPage_SCST.Controls.Add(this.FavoriteScrollBar);
            this.tabPage_SCST.Controls.Add(this.tvFavorite);
            this.tabPage_SCST.Location = new System.Drawing.Point(4, 86);
            this.tabPage_SCST.Name = "tabPage_SCST";
            this.tabPage_SCST.Size = new System.Drawing.Size(892, 480);
            this.tabPage_SCST.TabIndex = 4;
            this.tabPage_SCST.Text = "收藏重温";
            // 
            // FavoriteScrollBar
            // 
            this.FavoriteScrollBar.AutoSize = true;
            this.FavoriteScrollBar.BindControl = this.tvFavorite;
            this.FavoriteScrollBar.ColorBg = System.Drawing.Color.FromArgb(235, 243, 246);
            this.FavoriteScrollBar.ColorLine = System.Drawing.Color.FromArgb(220, 230, 240);
            this.FavoriteScrollBar.ImageDownArrow = ((System.Drawing.Image)(resources.GetObject("FavoriteScrollBar.ImageDownArrow")));
            this.FavoriteScrollBar.ImageThumb = ((System.Drawing.Image)(resources.GetObject("FavoriteScrollBar.ImageThumb")));
            this.FavoriteScrollBar.ImageUpArrow = ((System.Drawing.Image)(resources.GetObject("FavoriteScrollBar.ImageUpArrow")));
            this.FavoriteScrollBar.Location = new System.Drawing.Point(882, 0);
            this.FavoriteScrollBar.Maximum = 100;
            this.FavoriteScrollBar.Minimum = 100;
            this.FavoriteScrollBar.Name = "FavoriteScrollBar";
            this.FavoriteScrollBar.Size = new System.Drawing.Size(10, 480);
            this.FavoriteScrollBar.SmallChange = 10;
            this.FavoriteScrollBar.TabIndex = 1;
            this.FavoriteScrollBar.ThumbHeight = 10;
            this.FavoriteScrollBar.Value = 0;
            // 
            // tvFavorite
            // 
            this.tvFavorite.AlVScroll = null;
            this.tvFavorite.BackColor = System.Drawing.Color.Transparent;
            this.tvFavorite.BaseColor = System.Drawing.Color.White;
            this.tvFavorite.BorderColor = System.Drawing.Color.White;
            this.tvFavorite.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvFavorite.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvFavorite.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.tvFavorite.Location = new System.Drawing.Point(0, 0);
            this.tvFavorite.Name = "tvFavorite";
            this.tvFavorite.NodeCollapseImage = null;
            this.tvFavorite.NodeExpandedImage = null;
            this.tvFavorite.NodeFont = new System.Drawing.Font("宋体", 9F);
            this.tvFavorite.NodeHeight = 50;
            this.tvFavorite.NodeImageSize = new System.Drawing.Size(16, 16);
            this.tvFavorite.NodeOffset = 5;
            this.tvFavorite.ShowLines = false;
            this.tvFavorite.ShowPlusMinus = false;
            this.tvFavorite.Size = new System.Drawing.Size(892, 480);
            this.tvFavorite.TabIndex = 0;
            // 
            // tabPage_ZTBJ
            // 
            this.tabPage_ZTBJ.BackColor = System.Drawing.Color.White;
            this.tabPage_ZTBJ.Controls.Add(this.NodesScrollBar);
            this.tabPage_ZTBJ.Controls.Add(this.tvNodes);
            this.tabPage_ZTBJ.Location = new System.Drawing.Point(4, 86);
            this.tabPage_ZTBJ.Name = "tabPage_ZTBJ";
            this.tabPage_ZTBJ.Size = new System.Drawing.Size(892, 480);
            this.tabPage_ZTBJ.TabIndex = 10;
            this.tabPage_ZTBJ.Text = "自我备忘";
            // 
            // NodesScrollBar
            // 
            this.NodesScrollBar.AutoSize = true;
            this.NodesScrollBar.BindControl = this.tvNodes;
            this.NodesScrollBar.ColorBg = System.Drawing.Color.FromArgb(235, 243, 246);
            this.NodesScrollBar.ColorLine = System.Drawing.Color.FromArgb(220, 230, 240);
            this.NodesScrollBar.ImageDownArrow = ((System.Drawing.Image)(resources.GetObject("NodesScrollBar.ImageDownArrow")));
            this.NodesScrollBar.ImageThumb = ((System.Drawing.Image)(resources.GetObject("NodesScrollBar.ImageThumb")));
            this.NodesScrollBar.ImageUpArrow = ((System.Drawing.Image)(resources.GetObject("NodesScrollBar.ImageUpArrow")));
            this.NodesScrollBar.Location = new System.Drawing.Point(882, 0);
            this.NodesScrollBar.Maximum = 100;
            this.NodesScrollBar.Minimum = 100;
            this.NodesScrollBar.Name = "NodesScrollBar";
            this.NodesScrollBar.Size = new System.Drawing.Size(10, 480);
            this.NodesScrollBar.SmallChange = 10;
            this.NodesScrollBar.TabIndex = 1;
            this.NodesScrollBar.ThumbHeight = 10;
            this.NodesScrollBar.Value = 0;
            // 
            // tvNodes
            // 
            this.tvNodes.AlVScroll = null;
            this.tvNodes.BackColor = System.Drawing.Color.Transparent;
            this.tvNodes.BaseColor = System.Drawing.Color.White;
            this.tvNodes.BorderColor = System.Drawing.Color.White;
            this.tvNodes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvNodes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvNodes.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.tvNodes.Location = new System.Drawing.Point(0, 0);
            this.tvNodes.Name = "tvNodes";
            this.tvNodes.NodeCollapseImage = null;
            this.tvNodes.NodeExpandedImage = null;
            this.tvNodes.NodeFont = new System.Drawing.Font("宋体", 9F);
            this.tvNodes.NodeHeight = 50;
            this.tvNodes.NodeImageSize = new System.Drawing.Size(16, 16);
            this.tvNodes.NodeOffset = 5;
            this.tvNodes.ShowLines = false;
            this.tvNodes.ShowPlusMinus = false;
            this.tvNodes.Size = new System.Drawing.Size(892, 480);
            this.tvNodes.TabIndex = 0;
            // 
            // tabPage_LXJL
            // 
            this.tabPage_LXJL.BackColor = System.Drawing.Color.White;
            this.tabPage_LXJL.Controls.Add(this.LogScrollBar);
            this.tabPage_LXJL.Controls.Add(this.tvExamLog);
            this.tabPage_LXJL.Location = new System.Drawing.Point(4, 86);
            this.tabPage_LXJL.Name = "tabPage_LXJL";
            this.tabPage_LXJL.Size = new System.Drawing.Size(892, 480);
            this.tabPage_LXJL.TabIndex = 11;
            this.tabPage_LXJL.Text = "练习记录";
            // 
            // LogScrollBar
            // 
            this.LogScrollBar.AutoSize = true;
            this.LogScrollBar.BindControl = this.tvExamLog;
            this.LogScrollBar.ColorBg = System.Drawing.Color.FromArgb(235, 243, 246);
            this.LogScrollBar.ColorLine = System.Drawing.Color.FromArgb(220, 230, 240);
            this.LogScrollBar.ImageDownArrow = ((System.Drawing.Image)(resources.GetObject("LogScrollBar.ImageDownArrow")));
            this.LogScrollBar.ImageThumb = ((System.Drawing.Image)(resources.GetObject("LogScrollBar.ImageThumb")));
            this.LogScrollBar.ImageUpArrow = ((System.Drawing.Image)(resources.GetObject("LogScrollBar.ImageUpArrow")));
            this.LogScrollBar.Location = new System.Drawing.Point(882, 0);
            this.LogScrollBar.Maximum = 100;
            this.LogScrollBar.Minimum = 100;
            this.LogScrollBar.Name = "LogScrollBar";
            this.LogScrollBar.Size = new System.Drawing.Size(10, 480);
            this.LogScrollBar.SmallChange = 10;
            this.LogScrollBar.TabIndex = 1;
            this.LogScrollBar.ThumbHeight = 10;
            this.LogScrollBar.Value = 0;
            // 
            // tvExamLog
            // 
            this.tvExamLog.AlVScroll = null;
            this.tvExamLog.BackColor = System.Drawing.Color.Transparent;
            this.tvExamLog.BaseColor = System.Drawing.Color.White;
            this.tvExamLog.BorderColor = System.Drawing.Color.White;
            this.tvExamLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvExamLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvExamLog.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.tvExamLog.Location = new System.Drawing.Point(0, 0);
            this.tvExamLog.Name = "tvExamLog";
            this.tvExamLog.NodeCollapseImage = null;
            this.tvExamLog.NodeExpandedImage = null;
            this.tvExamLog.NodeFont = new System.Drawing.Font("宋体", 9F);
            this.tvExamLog.NodeHeight = 50;
            this.tvExamLog.NodeImageSize = new System.Drawing.Size(16, 16);
            this.tvExamLog.NodeOffset = 5;
            this.tvExamLog.ShowLines = false;
            this.tvExamLog.ShowPlusMinus = false;
            this.tvExamLog.Size = new System.Drawing.Size(892, 480);
            this.tvExamLog.TabIndex = 0;
            // 
            // tabPage_SSFD
            // 
            this.tabPage_SSFD.BackColor = System.Drawing.Color.White;
            this.tabPage_SSFD.Location = new System.Drawing.Point(4, 86);
            this.tabPage_SSFD.Name = "tabPage_SSFD";
            this.tabPage_SSFD.Size = new System.Drawing.Size(892, 480);
            this.tabPage_SSFD.TabIndex = 13;
            this.tabPage_SSFD.Text = "";
            // 
            // tabPage_SPJJ
            // 
            this.tabPage_SPJJ.BackColor = System.Drawing.Color.White;
            this.tabPage_SPJJ.Controls.Add(this.labSPJJ);
            this.tabPage_SPJJ.Location = new System.Drawing.Point(4, 86);
            this.tabPage_SPJJ.Name = "tabPage_SPJJ";
            this.tabPage_SPJJ.Size = new System.Drawing.Size(892, 480);
            this.tabPage_SPJJ.TabIndex = 12;
            this.tabPage_SPJJ.Text = "";
            // 
            // labSPJJ
            // 
            this.labSPJJ.Font = new System.Drawing.Font("黑体", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labSPJJ.Location = new System.Drawing.Point(209, 164);
            this.labSPJJ.Name = "labSPJJ";
            this.labSPJJ.Size = new System.Drawing.Size(467, 52);
            this.labSPJJ.TabIndex = 0;
            this.labSPJJ.Text = "";
            // 
            // Mainfrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.tabControlExMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Mainfrm";
            this.Padding = new System.Windows.Forms.Padding(0, 30, 0, 0);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Mainfrm_MouseClick);
            this.Resize += new System.EventHandler(this.Mainfrm_Resize);
            this.tabControlExMain.ResumeLayout(false);
            this.tabPage_MY.ResumeLayout(false);
            this.splitContainerStandardEx1.Panel1.ResumeLayout(false);
            this.splitContainerStandardEx1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerStandardEx1)).EndInit();
            this.splitContainerStandardEx1.ResumeLayout(false);
            this.splitContainerExMainLeft.Panel1.ResumeLayout(false);
            this.splitContainerExMainLeft.Panel2.ResumeLayout(false);
            this.splitContainerExMainLeft.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerExMainLeft)).EndInit();
            this.splitContainerExMainLeft.ResumeLayout(false);
            this.splitContainerEx1.Panel1.ResumeLayout(false);
            this.splitContainerEx1.Panel1.PerformLayout();
            this.splitContainerEx1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerEx1)).EndInit();
            this.splitContainerEx1.ResumeLayout(false);
            this.tabPage_XZTK.ResumeLayout(false);
            this.splitContainerStandardExSelect.Panel1.ResumeLayout(false);
            this.splitContainerStandardExSelect.Panel1.PerformLayout();
            this.splitContainerStandardExSelect.Panel2.ResumeLayout(false);
            this.splitContainerStandardExSelect.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerStandardExSelect)).EndInit();
            this.splitContainerStandardExSelect.ResumeLayout(false);
            this.tabPage_CTQH.ResumeLayout(false);
            this.tabPage_CTQH.PerformLayout();
            this.tabPage_SCST.ResumeLayout(false);
            this.tabPage_SCST.PerformLayout();
            this.tabPage_ZTBJ.ResumeLayout(false);
            this.tabPage_ZTBJ.PerformLayout();
            this.tabPage_LXJL.ResumeLayout(false);
            this.tabPage_LXJL.PerformLayout();
            this.tabPage_SPJJ.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ImageList imageList1;
        private Exam.Controls.TabControlEx tabControlExMain;
        private System.Windows.Forms.TabPage tabPage_SCST;
        private System.Windows.Forms.TabPage tabPage_CTQH;
        private System.Windows.Forms.TabPage tabPage_MY;
        private Paway.Windows.Forms.QQButton btnStartExam;
        private System.Windows.Forms.TabPage tabPage_XZTK;
        private Exam.Controls.SplitContainerStandardEx splitContainerStandardExSelect;
        private Exam.Controls.TreeViewEx tvSelect;
        private Exam.Controls.ListViewEx listViewExShow;
        private System.Windows.Forms.TabPage tabPage_ZTBJ;
        private System.Windows.Forms.TabPage tabPage_LXJL;
        private Exam.Controls.LMVScrollBar lmvScrollBar1;
        private Gdu.WinFormUI.GMVScrollBar ListViewScrollBar;
        private Exam.Controls.TreeViewEx tvError;
        private Exam.Controls.LMVScrollBar ErrorScrollBar;
        private Exam.Controls.TreeViewEx tvFavorite;
        private Exam.Controls.LMVScrollBar FavoriteScrollBar;
        private Exam.Controls.TreeViewEx tvNodes;
        private Exam.Controls.TreeViewEx tvExamLog;
        private Exam.Controls.LMVScrollBar NodesScrollBar;
        private Exam.Controls.LMVScrollBar LogScrollBar;
        private Exam.Controls.SplitContainerStandardEx splitContainerStandardEx1;
        private Exam.Controls.SplitContainerEx splitContainerEx1;
        private System.Windows.Forms.Label labWelCome;
        private System.Windows.Forms.Label LabDataCount;
        private Gdu.WinFormUI.GMProgressBar RightProgress;
        private System.Windows.Forms.Label LabFavoritesCount;
        private Gdu.WinFormUI.GMProgressBar ExamProgress;
        private System.Windows.Forms.Label labPrecision;
        private System.Windows.Forms.Label LabErrorCount;
        private System.Windows.Forms.Label labProgress;
        private System.Windows.Forms.Label LabNoCount;
        private System.Windows.Forms.Label LabFinishCount;
        private System.Windows.Forms.Label labInfo;
        private Exam.Controls.SplitContainerEx splitContainerExMainLeft;
        private System.Windows.Forms.Label LabHeadInfo;
        private Exam.Controls.TreeViewEx tvMainLeft;
        private Exam.Controls.LMVScrollBar LeftScrollBar;
        private System.Windows.Forms.TabPage tabPage_SPJJ;
        private System.Windows.Forms.Label labSPJJ;
        private Exam.Controls.LMVScrollBar scrollBarZx;
        private System.Windows.Forms.TabPage tabPage_SSFD;
    }
}
