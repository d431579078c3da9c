using System;
using System.Windows.Forms;

namespace Exam
{
    public partial class TopicFrm : Exam.Controls.MyDiyFrm
    {
        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TopicFrm));
            this.splitContainerStandardEx1 = new Exam.Controls.SplitContainerStandardEx();
            this.scrollablePanel1 = new Exam.Controls.ScrollablePanel();
            this.hScrollBarSubject = new Gdu.WinFormUI.GMHScrollBar();
            this.gmRollingBar1 = new Gdu.WinFormUI.GMRollingBar();
            this.txtLabSubject = new Exam.Controls.RichTextBoxEx();
            this.ScrollBarSubject = new Gdu.WinFormUI.GMVScrollBar();
            this.splitContainerUserInfo = new Exam.Controls.SplitContainerEx();
            this.ResolveScrollBar = new Gdu.WinFormUI.GMVScrollBar();
            this.rtxtResolve = new Exam.Controls.RichTextBoxEx();
            this.CommentScrollBar = new Exam.Controls.LMVScrollBar();
            this.tvComment = new Exam.Controls.TreeViewCommentEx();
            this.panelExBottom = new Exam.Controls.PanelEx();
            this.panelExOption = new Exam.Controls.PanelEx();
            this.qqButton1 = new Paway.Windows.Forms.QQButton();
            this.btnAddComment = new Gdu.WinFormUI.GMButton();
            this.labTime = new System.Windows.Forms.Label();
            this.cbAutoResolve = new Gdu.WinFormUI.GMCheckBox();
            this.cbAutoNext = new Gdu.WinFormUI.GMCheckBox();
            this.btnAddNode = new Gdu.WinFormUI.GMButton();
            this.BtnExpand = new Gdu.WinFormUI.GMButton();
            this.BtnPostError = new Gdu.WinFormUI.GMButton();
            this.BtnResolve = new Gdu.WinFormUI.GMButton();
            this.BtnFavorite = new Gdu.WinFormUI.GMButton();
            this.BtnNext = new Gdu.WinFormUI.GMButton();
            this.btnLast = new Gdu.WinFormUI.GMButton();
            this.panelExTitleCard = new Exam.Controls.PanelEx();
            this.scrollbar = new Gdu.WinFormUI.GMVScrollBar();
            this.LVTitleCard = new Exam.Controls.ListViewEx();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerStandardEx1)).BeginInit();
            this.splitContainerStandardEx1.Panel1.SuspendLayout();
            this.splitContainerStandardEx1.Panel2.SuspendLayout();
            this.splitContainerStandardEx1.SuspendLayout();
            this.scrollablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerUserInfo)).BeginInit();
            this.splitContainerUserInfo.Panel1.SuspendLayout();
            this.splitContainerUserInfo.Panel2.SuspendLayout();
            this.splitContainerUserInfo.SuspendLayout();
            this.panelExBottom.SuspendLayout();
            this.panelExOption.SuspendLayout();
            this.panelExTitleCard.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerStandardEx1
            // 
            this.splitContainerStandardEx1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainerStandardEx1.BaseColor = System.Drawing.Color.White;
            this.splitContainerStandardEx1.BorderColor = System.Drawing.Color.White;
            this.splitContainerStandardEx1.Cursor = System.Windows.Forms.Cursors.Default;
            this.splitContainerStandardEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerStandardEx1.IsShowButton = false;
            this.splitContainerStandardEx1.IsSplitterFixed = true;
            this.splitContainerStandardEx1.Location = new System.Drawing.Point(0, 35);
            this.splitContainerStandardEx1.Name = "splitContainerStandardEx1";
            // 
            // splitContainerStandardEx1.Panel1
            // 
            this.splitContainerStandardEx1.Panel1.Controls.Add(this.scrollablePanel1);
            // 
            // splitContainerStandardEx1.Panel2
            // 
            this.splitContainerStandardEx1.Panel2.Controls.Add(this.splitContainerUserInfo);
            this.splitContainerStandardEx1.Size = new System.Drawing.Size(900, 444);
            this.splitContainerStandardEx1.SplitterDistance = 563;
            this.splitContainerStandardEx1.TabIndex = 0;
            // 
            // scrollablePanel1
            // 
            this.scrollablePanel1.AutoScroll = true;
            this.scrollablePanel1.AutoScrollHorizontalMaximum = 104;
            this.scrollablePanel1.AutoScrollHorizontalMinimum = 0;
            this.scrollablePanel1.AutoScrollHPos = 0;
            this.scrollablePanel1.AutoScrollVerticalMaximum = 104;
            this.scrollablePanel1.AutoScrollVerticalMinimum = 0;
            this.scrollablePanel1.AutoScrollVPos = 0;
            this.scrollablePanel1.Controls.Add(this.hScrollBarSubject);
            this.scrollablePanel1.Controls.Add(this.gmRollingBar1);
            this.scrollablePanel1.Controls.Add(this.txtLabSubject);
            this.scrollablePanel1.Controls.Add(this.ScrollBarSubject);
            this.scrollablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scrollablePanel1.EnableAutoScrollHorizontal = true;
            this.scrollablePanel1.EnableAutoScrollVertical = true;
            this.scrollablePanel1.Location = new System.Drawing.Point(0, 0);
            this.scrollablePanel1.Name = "scrollablePanel1";
            this.scrollablePanel1.Size = new System.Drawing.Size(563, 444);
            this.scrollablePanel1.TabIndex = 6;
            this.scrollablePanel1.VisibleAutoScrollHorizontal = true;
            this.scrollablePanel1.VisibleAutoScrollVertical = true;
            this.scrollablePanel1.Resize += new System.EventHandler(this.scrollablePanel1_Resize);
            // 
            // hScrollBarSubject
            // 
            this.hScrollBarSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.hScrollBarSubject.LargeChange = 10;
            this.hScrollBarSubject.Location = new System.Drawing.Point(0, 421);
            this.hScrollBarSubject.MiddleButtonLengthPercentage = 10;
            this.hScrollBarSubject.Name = "hScrollBarSubject";
            this.hScrollBarSubject.Size = new System.Drawing.Size(563, 23);
            this.hScrollBarSubject.SmallChange = 1;
            this.hScrollBarSubject.TabIndex = 6;
            this.hScrollBarSubject.TabStop = false;
            // 
            // gmRollingBar1
            // 
            this.gmRollingBar1.Location = new System.Drawing.Point(33, 248);
            this.gmRollingBar1.Name = "gmRollingBar1";
            this.gmRollingBar1.RefleshFrequency = 10;
            this.gmRollingBar1.Size = new System.Drawing.Size(75, 37);
            this.gmRollingBar1.TabIndex = 5;
            this.gmRollingBar1.TabStop = false;
            this.gmRollingBar1.XTheme = null;
            // 
            // txtLabSubject
            // 
            this.txtLabSubject.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(249)))), ((int)(((byte)(252)))));
            this.txtLabSubject.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLabSubject.BottomMargin = 0;
            this.txtLabSubject.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.txtLabSubject.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.txtLabSubject.LeftMargin = 14;
            this.txtLabSubject.Location = new System.Drawing.Point(15, 17);
            this.txtLabSubject.Name = "txtLabSubject";
            this.txtLabSubject.ReadOnly = true;
            this.txtLabSubject.RightMargin = 10;
            this.txtLabSubject.ShortcutsEnabled = false;
            this.txtLabSubject.Size = new System.Drawing.Size(226, 88);
            this.txtLabSubject.TabIndex = 4;
            this.txtLabSubject.TabStop = false;
            this.txtLabSubject.Text = "";
            this.txtLabSubject.TopMargin = 86;
            // 
            // ScrollBarSubject
            // 
            this.ScrollBarSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ScrollBarSubject.LargeChange = 5;
            this.ScrollBarSubject.Location = new System.Drawing.Point(381, 197);
            this.ScrollBarSubject.MiddleButtonLengthPercentage = 10;
            this.ScrollBarSubject.Name = "ScrollBarSubject";
            this.ScrollBarSubject.Size = new System.Drawing.Size(10, 88);
            this.ScrollBarSubject.SmallChange = 1;
            this.ScrollBarSubject.TabIndex = 2;
            this.ScrollBarSubject.TabStop = false;
            // 
            // splitContainerUserInfo
            // 
            this.splitContainerUserInfo.Cursor = System.Windows.Forms.Cursors.Default;
            this.splitContainerUserInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerUserInfo.IsSplitterFixed = true;
            this.splitContainerUserInfo.Location = new System.Drawing.Point(0, 0);
            this.splitContainerUserInfo.Name = "splitContainerUserInfo";
            this.splitContainerUserInfo.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerUserInfo.Panel1
            // 
            this.splitContainerUserInfo.Panel1.Controls.Add(this.ResolveScrollBar);
            this.splitContainerUserInfo.Panel1.Controls.Add(this.rtxtResolve);
            // 
            // splitContainerUserInfo.Panel2
            // 
            this.splitContainerUserInfo.Panel2.Controls.Add(this.CommentScrollBar);
            this.splitContainerUserInfo.Panel2.Controls.Add(this.tvComment);
            this.splitContainerUserInfo.Size = new System.Drawing.Size(333, 444);
            this.splitContainerUserInfo.SplitterDistance = 227;
            this.splitContainerUserInfo.SplitterWidth = 1;
            this.splitContainerUserInfo.TabIndex = 0;
            // 
            // ResolveScrollBar
            // 
            this.ResolveScrollBar.LargeChange = 10;
            this.ResolveScrollBar.Location = new System.Drawing.Point(318, 0);
            this.ResolveScrollBar.MiddleButtonLengthPercentage = 10;
            this.ResolveScrollBar.Name = "ResolveScrollBar";
            this.ResolveScrollBar.Size = new System.Drawing.Size(15, 202);
            this.ResolveScrollBar.SmallChange = 1;
            this.ResolveScrollBar.TabIndex = 5;
            this.ResolveScrollBar.TabStop = false;
            // 
            // rtxtResolve
            // 
            this.rtxtResolve.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(249)))), ((int)(((byte)(252)))));
            this.rtxtResolve.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtxtResolve.BottomMargin = 0;
            this.rtxtResolve.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.rtxtResolve.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtxtResolve.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.rtxtResolve.LeftMargin = 56;
            this.rtxtResolve.Location = new System.Drawing.Point(0, 0);
            this.rtxtResolve.Name = "rtxtResolve";
            this.rtxtResolve.ReadOnly = true;
            this.rtxtResolve.RightMargin = 38;
            this.rtxtResolve.ShortcutsEnabled = false;
            this.rtxtResolve.Size = new System.Drawing.Size(333, 227);
            this.rtxtResolve.TabIndex = 0;
            this.rtxtResolve.TabStop = false;
            this.rtxtResolve.Text = "";
            this.rtxtResolve.TopMargin = 170;
            this.rtxtResolve.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rtxtResolve_LinkClicked);
            // 
            // CommentScrollBar
            // 
            this.CommentScrollBar.AutoSize = true;
            this.CommentScrollBar.BindControl = this.tvComment;
            this.CommentScrollBar.ColorBg = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(243)))), ((int)(((byte)(246)))));
            this.CommentScrollBar.ColorLine = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(230)))), ((int)(((byte)(240)))));
            this.CommentScrollBar.ImageDownArrow = ((System.Drawing.Image)(resources.GetObject("CommentScrollBar.ImageDownArrow")));
            this.CommentScrollBar.ImageThumb = ((System.Drawing.Image)(resources.GetObject("CommentScrollBar.ImageThumb")));
            this.CommentScrollBar.ImageUpArrow = ((System.Drawing.Image)(resources.GetObject("CommentScrollBar.ImageUpArrow")));
            this.CommentScrollBar.Location = new System.Drawing.Point(323, 0);
            this.CommentScrollBar.Maximum = 100;
            this.CommentScrollBar.Minimum = 100;
            this.CommentScrollBar.Name = "CommentScrollBar";
            this.CommentScrollBar.Size = new System.Drawing.Size(10, 216);
            this.CommentScrollBar.SmallChange = 10;
            this.CommentScrollBar.TabIndex = 1;
            this.CommentScrollBar.ThumbHeight = 10;
            this.CommentScrollBar.Value = 0;
            // 
            // tvComment
            // 
            this.tvComment.AlVScroll = null;
            this.tvComment.BackColor = System.Drawing.Color.Transparent;
            this.tvComment.BaseColor = System.Drawing.Color.White;
            this.tvComment.BorderColor = System.Drawing.Color.White;
            this.tvComment.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvComment.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.tvComment.Location = new System.Drawing.Point(0, 0);
            this.tvComment.Name = "tvComment";
            this.tvComment.NodeCollapseImage = null;
            this.tvComment.NodeExpandedImage = null;
            this.tvComment.NodeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.tvComment.NodeHeight = 100;
            this.tvComment.NodeImageSize = new System.Drawing.Size(32, 32);
            this.tvComment.NodeOffset = 5;
            this.tvComment.ShowLines = false;
            this.tvComment.ShowPlusMinus = false;
            this.tvComment.Size = new System.Drawing.Size(333, 216);
            this.tvComment.TabIndex = 0;
            // 
            // panelExBottom
            // 
            this.panelExBottom.BackColor = System.Drawing.Color.Transparent;
            this.panelExBottom.BaseColor = System.Drawing.Color.White;
            this.panelExBottom.BorderColor = System.Drawing.Color.White;
            this.panelExBottom.Controls.Add(this.panelExOption);
            this.panelExBottom.Controls.Add(this.panelExTitleCard);
            this.panelExBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelExBottom.Location = new System.Drawing.Point(0, 479);
            this.panelExBottom.Margin = new System.Windows.Forms.Padding(0);
            this.panelExBottom.Name = "panelExBottom";
            this.panelExBottom.Size = new System.Drawing.Size(900, 171);
            this.panelExBottom.TabIndex = 1;
            // 
            // panelExOption
            // 
            this.panelExOption.BackColor = System.Drawing.Color.Transparent;
            this.panelExOption.BaseColor = System.Drawing.Color.White;
            this.panelExOption.BorderColor = System.Drawing.Color.White;
            this.panelExOption.Controls.Add(this.qqButton1);
            this.panelExOption.Controls.Add(this.btnAddComment);
            this.panelExOption.Controls.Add(this.labTime);
            this.panelExOption.Controls.Add(this.cbAutoResolve);
            this.panelExOption.Controls.Add(this.cbAutoNext);
            this.panelExOption.Controls.Add(this.btnAddNode);
            this.panelExOption.Controls.Add(this.BtnExpand);
            this.panelExOption.Controls.Add(this.BtnPostError);
            this.panelExOption.Controls.Add(this.BtnResolve);
            this.panelExOption.Controls.Add(this.BtnFavorite);
            this.panelExOption.Controls.Add(this.BtnNext);
            this.panelExOption.Controls.Add(this.btnLast);
            this.panelExOption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelExOption.Location = new System.Drawing.Point(0, 0);
            this.panelExOption.Margin = new System.Windows.Forms.Padding(0);
            this.panelExOption.Name = "panelExOption";
            this.panelExOption.Size = new System.Drawing.Size(900, 48);
            this.panelExOption.TabIndex = 1;
            this.panelExOption.Paint += new System.Windows.Forms.PaintEventHandler(this.panelExOption_Paint);
            // 
            // qqButton1
            // 
            this.qqButton1.BackColor = System.Drawing.Color.Transparent;
            this.qqButton1.DownImage = ((System.Drawing.Image)(resources.GetObject("qqButton1.DownImage")));
            this.qqButton1.Image = null;
            this.qqButton1.IsShowBorder = true;
            this.qqButton1.Location = new System.Drawing.Point(646, -2);
            this.qqButton1.MoveImage = ((System.Drawing.Image)(resources.GetObject("qqButton1.MoveImage")));
            this.qqButton1.Name = "qqButton1";
            this.qqButton1.NormalImage = ((System.Drawing.Image)(resources.GetObject("qqButton1.NormalImage")));
            this.qqButton1.Size = new System.Drawing.Size(75, 28);
            this.qqButton1.TabIndex = 14;
            this.qqButton1.Text = "qqButton1";
            this.qqButton1.UseVisualStyleBackColor = false;
            this.qqButton1.Click += new System.EventHandler(this.qqButton1_Click);
            // 
            // btnAddComment
            // 
            this.btnAddComment.ForeImage = null;
            this.btnAddComment.ForeImageSize = new System.Drawing.Size(0, 0);
            this.btnAddComment.ForePathAlign = Gdu.WinFormUI.ButtonImageAlignment.Left;
            this.btnAddComment.ForePathGetter = null;
            this.btnAddComment.ForePathSize = new System.Drawing.Size(0, 0);
            this.btnAddComment.Image = null;
            this.btnAddComment.Location = new System.Drawing.Point(712, 13);
            this.btnAddComment.Name = "btnAddComment";
            this.btnAddComment.Size = new System.Drawing.Size(88, 29);
            this.btnAddComment.SpaceBetweenPathAndText = 0;
            this.btnAddComment.TabIndex = 2;
            this.btnAddComment.Text = "我也有疑问";
            this.btnAddComment.UseVisualStyleBackColor = true;
            this.btnAddComment.Click += new System.EventHandler(this.btnAddComment_Click);
            // 
            // labTime
            // 
            this.labTime.AutoSize = true;
            this.labTime.Location = new System.Drawing.Point(653, 29);
            this.labTime.Name = "labTime";
            this.labTime.Size = new System.Drawing.Size(35, 12);
            this.labTime.TabIndex = 13;
            this.labTime.Text = "label1";
            // 
            // cbAutoResolve
            // 
            this.cbAutoResolve.Checked = true;
            this.cbAutoResolve.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAutoResolve.Image = null;
            this.cbAutoResolve.Location = new System.Drawing.Point(527, 24);
            this.cbAutoResolve.Name = "cbAutoResolve";
            this.cbAutoResolve.Size = new System.Drawing.Size(125, 21);
            this.cbAutoResolve.TabIndex = 12;
            this.cbAutoResolve.Text = "学生已知晓讲解";
            this.cbAutoResolve.UseVisualStyleBackColor = true;
            // 
            // cbAutoNext
            // 
            this.cbAutoNext.Checked = true;
            this.cbAutoNext.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAutoNext.Image = null;
            this.cbAutoNext.Location = new System.Drawing.Point(527, 6);
            this.cbAutoNext.Name = "cbAutoNext";
            this.cbAutoNext.Size = new System.Drawing.Size(113, 21);
            this.cbAutoNext.TabIndex = 11;
            this.cbAutoNext.Text = "学生已完成作答";
            this.cbAutoNext.UseVisualStyleBackColor = true;
            // 
            // btnAddNode
            // 
            this.btnAddNode.ForeImage = null;
            this.btnAddNode.ForeImageSize = new System.Drawing.Size(0, 0);
            this.btnAddNode.ForePathAlign = Gdu.WinFormUI.ButtonImageAlignment.Left;
            this.btnAddNode.ForePathGetter = null;
            this.btnAddNode.ForePathSize = new System.Drawing.Size(0, 0);
            this.btnAddNode.Image = null;
            this.btnAddNode.Location = new System.Drawing.Point(433, 13);
            this.btnAddNode.Name = "btnAddNode";
            this.btnAddNode.Size = new System.Drawing.Size(88, 29);
            this.btnAddNode.SpaceBetweenPathAndText = 0;
            this.btnAddNode.TabIndex = 10;
            this.btnAddNode.Text = "添加知识点";
            this.btnAddNode.UseVisualStyleBackColor = true;
            this.btnAddNode.Click += new System.EventHandler(this.btnAddNode_Click);
            // 
            // BtnExpand
            // 
            this.BtnExpand.ForeImage = null;
            this.BtnExpand.ForeImageSize = new System.Drawing.Size(0, 0);
            this.BtnExpand.ForePathAlign = Gdu.WinFormUI.ButtonImageAlignment.Left;
            this.BtnExpand.ForePathGetter = null;
            this.BtnExpand.ForePathSize = new System.Drawing.Size(0, 0);
            this.BtnExpand.Image = null;
            this.BtnExpand.Location = new System.Drawing.Point(806, 13);
            this.BtnExpand.Name = "BtnExpand";
            this.BtnExpand.Size = new System.Drawing.Size(88, 29);
            this.BtnExpand.SpaceBetweenPathAndText = 0;
            this.BtnExpand.TabIndex = 6;
            this.BtnExpand.Text = "全班讲解";
            this.BtnExpand.UseVisualStyleBackColor = true;
            // 
            // BtnPostError
            // 
            this.BtnPostError.ForeImage = null;
            this.BtnPostError.ForeImageSize = new System.Drawing.Size(0, 0);
            this.BtnPostError.ForePathAlign = Gdu.WinFormUI.ButtonImageAlignment.Left;
            this.BtnPostError.ForePathGetter = null;
            this.BtnPostError.ForePathSize = new System.Drawing.Size(0, 0);
            this.BtnPostError.Image = null;
            this.BtnPostError.Location = new System.Drawing.Point(339, 13);
            this.BtnPostError.Name = "BtnPostError";
            this.BtnPostError.Size = new System.Drawing.Size(88, 29);
            this.BtnPostError.SpaceBetweenPathAndText = 0;
            this.BtnPostError.TabIndex = 5;
            this.BtnPostError.Text = "上报证错反馈";
            this.BtnPostError.UseVisualStyleBackColor = true;
            this.BtnPostError.Click += new System.EventHandler(this.BtnPostError_Click);
            // 
            // BtnResolve
            // 
            this.BtnResolve.ForeImage = null;
            this.BtnResolve.ForeImageSize = new System.Drawing.Size(0, 0);
            this.BtnResolve.ForePathAlign = Gdu.WinFormUI.ButtonImageAlignment.Left;
            this.BtnResolve.ForePathGetter = null;
            this.BtnResolve.ForePathSize = new System.Drawing.Size(0, 0);
            this.BtnResolve.Image = null;
            this.BtnResolve.Location = new System.Drawing.Point(245, 13);
            this.BtnResolve.Name = "BtnResolve";
            this.BtnResolve.Size = new System.Drawing.Size(88, 29);
            this.BtnResolve.SpaceBetweenPathAndText = 0;
            this.BtnResolve.TabIndex = 4;
            this.BtnResolve.Text = "完成讲解";
            this.BtnResolve.UseVisualStyleBackColor = true;
            this.BtnResolve.Click += new System.EventHandler(this.BtnResolve_Click);
            // 
            // BtnFavorite
            // 
            this.BtnFavorite.ForeImage = null;
            this.BtnFavorite.ForeImageSize = new System.Drawing.Size(0, 0);
            this.BtnFavorite.ForePathAlign = Gdu.WinFormUI.ButtonImageAlignment.Left;
            this.BtnFavorite.ForePathGetter = null;
            this.BtnFavorite.ForePathSize = new System.Drawing.Size(0, 0);
            this.BtnFavorite.Image = null;
            this.BtnFavorite.Location = new System.Drawing.Point(175, 13);
            this.BtnFavorite.Name = "BtnFavorite";
            this.BtnFavorite.Size = new System.Drawing.Size(64, 29);
            this.BtnFavorite.SpaceBetweenPathAndText = 0;
            this.BtnFavorite.TabIndex = 3;
            this.BtnFavorite.Text = "收藏";
            this.BtnFavorite.UseVisualStyleBackColor = true;
            this.BtnFavorite.Click += new System.EventHandler(this.BtnFavorite_Click);
            // 
            // BtnNext
            // 
            this.BtnNext.ForeImage = null;
            this.BtnNext.ForeImageSize = new System.Drawing.Size(0, 0);
            this.BtnNext.ForePathAlign = Gdu.WinFormUI.ButtonImageAlignment.Left;
            this.BtnNext.ForePathGetter = null;
            this.BtnNext.ForePathSize = new System.Drawing.Size(0, 0);
            this.BtnNext.Image = null;
            this.BtnNext.Location = new System.Drawing.Point(93, 13);
            this.BtnNext.Name = "BtnNext";
            this.BtnNext.Size = new System.Drawing.Size(76, 29);
            this.BtnNext.SpaceBetweenPathAndText = 0;
            this.BtnNext.TabIndex = 2;
            this.BtnNext.Text = "下一题";
            this.BtnNext.UseVisualStyleBackColor = true;
            this.BtnNext.Click += new System.EventHandler(this.BtnNext_Click);
            // 
            // btnLast
            // 
            this.btnLast.ForeImage = null;
            this.btnLast.ForeImageSize = new System.Drawing.Size(0, 0);
            this.btnLast.ForePathAlign = Gdu.WinFormUI.ButtonImageAlignment.Left;
            this.btnLast.ForePathGetter = null;
            this.btnLast.ForePathSize = new System.Drawing.Size(20, 20);
            this.btnLast.Image = null;
            this.btnLast.Location = new System.Drawing.Point(11, 13);
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(76, 29);
            this.btnLast.SpaceBetweenPathAndText = 0;
            this.btnLast.TabIndex = 1;
            this.btnLast.Text = "上一题";
            this.btnLast.UseVisualStyleBackColor = true;
            this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
            // 
            // panelExTitleCard
            // 
            this.panelExTitleCard.BackColor = System.Drawing.Color.Transparent;
            this.panelExTitleCard.BaseColor = System.Drawing.Color.White;
            this.panelExTitleCard.BorderColor = System.Drawing.Color.White;
            this.panelExTitleCard.Controls.Add(this.scrollbar);
            this.panelExTitleCard.Controls.Add(this.LVTitleCard);
            this.panelExTitleCard.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelExTitleCard.Location = new System.Drawing.Point(0, 48);
            this.panelExTitleCard.Name = "panelExTitleCard";
            this.panelExTitleCard.Size = new System.Drawing.Size(900, 123);
            this.panelExTitleCard.TabIndex = 2;
            // 
            // scrollbar
            // 
            this.scrollbar.LargeChange = 10;
            this.scrollbar.Location = new System.Drawing.Point(878, 0);
            this.scrollbar.MiddleButtonLengthPercentage = 10;
            this.scrollbar.Name = "scrollbar";
            this.scrollbar.Size = new System.Drawing.Size(22, 120);
            this.scrollbar.SmallChange = 1;
            this.scrollbar.TabIndex = 1;
            this.scrollbar.TabStop = false;
            // 
            // LVTitleCard
            // 
            this.LVTitleCard.AlVScroll = null;
            this.LVTitleCard.BackColor = System.Drawing.Color.Transparent;
            this.LVTitleCard.BaseColor = System.Drawing.Color.White;
            this.LVTitleCard.BorderColor = System.Drawing.Color.White;
            this.LVTitleCard.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LVTitleCard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LVTitleCard.Location = new System.Drawing.Point(0, 0);
            this.LVTitleCard.Name = "LVTitleCard";
            this.LVTitleCard.Size = new System.Drawing.Size(900, 123);
            this.LVTitleCard.TabIndex = 0;
            this.LVTitleCard.UseCompatibleStateImageBehavior = false;
            this.LVTitleCard.VerticalScrollbar = false;
            this.LVTitleCard.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.LVTitleCard_DrawItem);
            this.LVTitleCard.SelectedIndexChanged += new System.EventHandler(this.LVTitleCard_SelectedIndexChanged);
            // 
            // TopicFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 650);
            this.Controls.Add(this.splitContainerStandardEx1);
            this.Controls.Add(this.panelExBottom);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "TopicFrm";
            this.Padding = new System.Windows.Forms.Padding(0, 35, 0, 0);
            this.Text = "TopicFrm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TopicFrm_FormClosing);
            this.Load += new System.EventHandler(this.TopicFrm_Load);
            this.Resize += new System.EventHandler(this.TopicFrm_Resize);
            this.splitContainerStandardEx1.Panel1.ResumeLayout(false);
            this.splitContainerStandardEx1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerStandardEx1)).EndInit();
            this.splitContainerStandardEx1.ResumeLayout(false);
            this.scrollablePanel1.ResumeLayout(false);
            this.splitContainerUserInfo.Panel1.ResumeLayout(false);
            this.splitContainerUserInfo.Panel2.ResumeLayout(false);
            this.splitContainerUserInfo.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerUserInfo)).EndInit();
            this.splitContainerUserInfo.ResumeLayout(false);
            this.panelExBottom.ResumeLayout(false);
            this.panelExOption.ResumeLayout(false);
            this.panelExOption.PerformLayout();
            this.panelExTitleCard.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private Exam.Controls.SplitContainerStandardEx splitContainerStandardEx1;
        private Exam.Controls.ScrollablePanel scrollablePanel1;
        private Gdu.WinFormUI.GMHScrollBar hScrollBarSubject;
        private Gdu.WinFormUI.GMRollingBar gmRollingBar1;
        private Exam.Controls.RichTextBoxEx txtLabSubject;
        private Gdu.WinFormUI.GMVScrollBar ScrollBarSubject;
        private Exam.Controls.SplitContainerEx splitContainerUserInfo;
        private Gdu.WinFormUI.GMVScrollBar ResolveScrollBar;
        private Exam.Controls.RichTextBoxEx rtxtResolve;
        private Exam.Controls.LMVScrollBar CommentScrollBar;
        private Exam.Controls.TreeViewCommentEx tvComment;
        private Exam.Controls.PanelEx panelExBottom;
        private Exam.Controls.PanelEx panelExOption;
        private Paway.Windows.Forms.QQButton qqButton1;
        private Gdu.WinFormUI.GMButton btnAddComment;
        private System.Windows.Forms.Label labTime;
        private Gdu.WinFormUI.GMCheckBox cbAutoResolve;
        private Gdu.WinFormUI.GMCheckBox cbAutoNext;
        private Gdu.WinFormUI.GMButton btnAddNode;
        private Gdu.WinFormUI.GMButton BtnExpand;
        private Gdu.WinFormUI.GMButton BtnPostError;
        private Gdu.WinFormUI.GMButton BtnResolve;
        private Gdu.WinFormUI.GMButton BtnFavorite;
        private Gdu.WinFormUI.GMButton BtnNext;
        private Gdu.WinFormUI.GMButton btnLast;
        private Exam.Controls.PanelEx panelExTitleCard;
        private Gdu.WinFormUI.GMVScrollBar scrollbar;
        private Exam.Controls.ListViewEx LVTitleCard;
       
    }
}
