/*
 * Shows one set of exam or practice questions in a form. The constructor turns a JSON table into
 * numbered question cards and then starts a background thread (doTopicsLoad) to load the question
 * content. SortControl stacks the answer controls in rows under the question text. Several
 * handlers keep the custom scroll bars in step with the panels they scroll. Others show or hide
 * the card panel and the answer pane, and a one-second timer reports the elapsed time.
 * panelExBottom's height is tied to whether panelExTitleCard is visible: every handler that shows
 * or hides the card panel also grows or shrinks the bottom panel by the same height.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Media;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Threading;
using System.Timers;
using Exam.Controls;
using Exam.App_Code;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Gdu.WinFormUI;
using Exam.Controls.TransForm;

namespace Exam
{
    public partial class TopicFrm : MyDiyFrm
    {
        /// <summary>
        /// Static, so one value is shared by every open TopicFrm.
        /// </summary>
        public static int CommentPageIndex = 0;
        private string PaperID = null;
        private ClassType ClsType;
        private string ProgressID = null;
        private OpenShowType OST;
        /// <summary>
        /// th holds the loader thread. The constructor and LoadTopics each start a new one and
        /// replace this reference.
        /// </summary>
        private Thread th = null, ThreadLoadComment = null;
        private string StrTitle = "";
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI thread. So
        /// timer_Elapsed passes the label and its text to PublicFunction.ControlsLabel through
        /// htLabTime instead of setting the label itself.
        /// </summary>
        private System.Timers.Timer timer = new System.Timers.Timer(1000);
        private Hashtable htLabTime = new Hashtable();   //考试时间
        /// <summary>
        /// Set when the form object is created, not when the timer is enabled, so the elapsed time
        /// counts from construction.
        /// </summary>
        DateTime startTime = DateTime.Now;  //考试开始时间
        private int Flag = 0; //为1时展开LVTitleCard
        private int imgHei = 0;
        private TransMain tmimg = null;
        private WebController wc = new WebController();
        private int TopicCardIndex = 0;//默认为0，可以自定义模块题号顺序为1,2,3...
        private TransMain tm = null;
        #region 设置列表控件为无主题
        [System.Runtime.InteropServices.DllImport("uxtheme.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        static extern int SetWindowTheme(IntPtr hWnd, string appName, string partList);
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr Handle, int wMsg, int wParam, int lParam);
        #endregion
        #region 构造函数，参数（试题的json格式，试卷ID，窗体标题，打开方式，分类方式（模块分类或者其他自拟分类））
        /// <summary>
        /// 创建题号后开启线程，由doTopicsLoad方法读取试题
        /// </summary>
        /// <param name="strJson">试题的json格式</param>
        /// <param name="PaperID">试卷ID</param>
        /// <param name="Title">窗体标题</param>
        /// <param name="ost">打开方式</param>
        /// <param name="ct">分类方式（模块分类或者其他自拟分类）</param>
        /// <param name="progressID">考试进度ID，练习为空</param>
        public TopicFrm(string strJson, string PaperID, string Title, OpenShowType ost, ClassType ct, string progressID = null)
        {
            // 该调用是 Windows 窗体设计器所必需的。
            InitializeComponent();
            this.ShowIcon = false;
            this.Text = Title;
            this.StrTitle = Title;

            this.PaperID = PaperID;
            this.ClsType = ct;
            this.ProgressID = progressID;
            this.OST = ost;
            this.qqButton1.Visible = false;

            //设置窗体在屏幕中间
            this.StartPosition = FormStartPosition.CenterScreen;

            //设置自头自较系统按钮
            this.SysButton = Paway.Windows.Forms.ESysButton.SystemMenu | Paway.Windows.Forms.ESysButton.HelpButton;
            rtxtResolve.BackColor = Color.FromArgb(255, 254, 240);
            rtxtResolve.ForeColor = Color.FromArgb(183, 132, 60);
            rtxtResolve.TopMargin = 5;
            rtxtResolve.LeftMargin = 5;
            rtxtResolve.RightMargin = 5;

            #region 定义双缓冲和无闪烁绘图
            SetStyle(ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
            #endregion


            // With OwnerDraw on, the list view raises draw events for each card instead of
            // painting the cards itself.
            LVTitleCard.OwnerDraw = true;
            splitContainerStandardEx1._collapsePanel = CollapsePanel.Panel2;
            splitContainerStandardEx1.SpliterPanelState = SpliterPanelState.Collapsed;
            SetWindowTheme(LVTitleCard.Handle, "explorer", null);
            // The last argument packs two 16-bit values into one int: 35 in the low word and 30 in
            // the high word, which gives 1966115.
            SendMessage(LVTitleCard.Handle, 4149, 0, 30 << 16 | 35);//控制ListView的Item间距
            ImageList il = new ImageList();
            il.ImageSize = new System.Drawing.Size(1, 10);
            LVTitleCard.LargeImageList = il;

            DataTable dt = null;
            int pageSum = 0;
            // From the main window the JSON wraps the table: "PageSum" holds the count and
            // "content" holds the rows. Any other open type passes the bare table, and pageSum
            // stays 0.
            if (this.OST == OpenShowType.MainWindow)
            {
                //试题的一些搜索信息
                JObject jo = JsonConvert.DeserializeObject<JObject>(strJson);
                pageSum = (int)jo["PageSum"];
                dt = JsonConvert.DeserializeObject<DataTable>(jo["content"].ToString());
            }
            else
            {
                dt = JsonConvert.DeserializeObject<DataTable>(strJson);
            }
            //题干（试卷标题）设置
            txtLabSubject.Width = scrollablePanel1.Width - 10;
            txtLabSubject.Font = new Font("新宋体", 15, FontStyle.Bold);
            txtLabSubject.ForeColor = Color.FromArgb(56, 56, 56);
            txtLabSubject.Dock = DockStyle.Top;
            txtLabSubject.ScrollBars = RichTextBoxScrollBars.ForcedVertical;
            txtLabSubject.MouseWheel += new MouseEventHandler(txtLabSubject_MouseWheel);
            txtLabSubject.Click += new EventHandler(txtLabSubject_Click);

            this.ScrollBarSubject.Width = 16;
            this.ScrollBarSubject.Location = new Point(this.scrollablePanel1.Width - this.ScrollBarSubject.Width, this.scrollablePanel1.Bounds.Y);
            this.ScrollBarSubject.Scroll += new EventHandler(ScrollBarSubject_Scroll);
            ScrollBarSubject.SetNewTheme(new ThemeScrollbarDevStyle());
            this.scrollablePanel1.ScrollMouseWheel += new MouseEventHandler(scrollablePanel1_ScrollMouseWheel);

            //题干滚动块
            this.hScrollBarSubject.Height = 16;
            this.hScrollBarSubject.Scroll += new EventHandler(hScrollBarSubject_Scroll);
            this.hScrollBarSubject.SetNewTheme(new ThemeScrollbarDevStyle());

            //回答滚动块
            this.ResolveScrollBar.SetNewTheme(new ThemeScrollbarDevStyle());
            this.ResolveScrollBar.Width = 16;
            this.ResolveScrollBar.Scroll += new EventHandler(ResolveScrollBar_Scroll);
            this.rtxtResolve.MouseWheel += new MouseEventHandler(rtxtResolve_MouseWheel);
            this.ResolveScrollBar.MouseWheel += new MouseEventHandler(ResolveScrollBar_MouseWheel);
            this.ResolveScrollBar.Height = rtxtResolve.Height;
            
            //整个窗体的背景颜色
            this.splitContainerStandardEx1.BackColor = Color.FromArgb(243, 249, 252);
            //展开回答界面或者隐藏回答界面事件
            splitContainerStandardEx1.SplitStateChanged += new EventHandler(splitContainerStandardEx1_SplitStateChanged);
            //动态添加题号，创建题号控件
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Per-card state, kept in the card's Tag: the source row plus answer, state,
                // points and review fields that start empty.
                Hashtable ht = new Hashtable();
                ht.Add("RecordInfo", dt.Rows[i]);
                ht.Add("UserAnswer", "");
                ht.Add("AnswerState", "");
                ht.Add("PointsEarned", "");
                ht.Add("RevResult", "");
                ListViewItem lvi = new ListViewItem();
                // The card's Name is the row's ObjCode and its Text is the 1-based position, so
                // row 0 shows as card "1".
                lvi.Name = dt.Rows[i]["ObjCode"].ToString();
                lvi.Text = (i + 1).ToString();
                lvi.Tag = ht;
                LVTitleCard.Items.Add(lvi);
            }
            //开启线程读取试题
            th = new Thread(() => doTopicsLoad(pageSum));
            th.Start();

            // With an empty table nothing is selected. The scroll maximum below then becomes -1.
            if (this.LVTitleCard.Items.Count > 0)
            {
                if (this.LVTitleCard.Items[0] != null)
                {
                    this.LVTitleCard.Items[0].Selected = true;
                }
            }
            this.scrollbar.SetNewTheme(new ThemeScrollbarDevStyle());
            this.scrollbar.SetNewTheme(this.scrollbar.XTheme);
            this.scrollbar.Anchor = AnchorStyles.Right;
            this.scrollbar.Maximum = this.LVTitleCard.Items.Count - 1;//最大值设置，移动滚动块就知道选择了第几题
            this.scrollbar.Value = 0;
            // The multiply runs before the integer division, so fewer cards than the bar is high
            // still give a step. For example, Maximum 7 and Height 120 give 7 * 35 / 120 = 2.
            this.scrollbar.SmallChange = this.scrollbar.Maximum * 35 / this.scrollbar.Height;//35项为每一行的宽度
            // Same integer arithmetic as SmallChange, with 50 per step. For example, Maximum 23
            // and Height 200 give 23 * 50 / 200 = 5.
            this.scrollbar.LargeChange = this.scrollbar.Maximum * 50 / this.scrollbar.Height;//滚动条快速滚动一次的大约距离
            this.scrollbar.Scroll += new EventHandler(scrollbar_Scroll);//滚动事件
            this.LVTitleCard.MouseWheel += new MouseEventHandler(LVTitleCard_MouseWheel);//题号ListView滚轮事件
            this.LVTitleCard.MultiSelect = false;//不允许多选

            panelExOption.BackColor = Color.FromArgb(231, 241, 250);
            this.BtnExpand.Anchor = AnchorStyles.Right;
            this.BtnExpand.Click += new EventHandler(BtnExpand_Click);
            this.BtnExpand.Text = "下拉";

            //题号面板开始是不显示的
            this.panelExTitleCard.Visible = false;
            // The card panel starts hidden, so its height is taken off the bottom panel now. The
            // show and hide handlers add or subtract the same amount, and a mismatch would make
            // the bottom panel drift in size.
            this.panelExBottom.Height = this.panelExBottom.Height - this.panelExTitleCard.Height;     //重新调整下方面板的高度

            this.BackColor = Color.FromArgb(59, 163, 231);
            // "LabTime" holds the label control and "ShowTime" its text. timer_Elapsed rewrites
            // "ShowTime" on each tick.
            htLabTime.Add("LabTime", this.labTime);
            htLabTime.Add("ShowTime", "");

            //设置计时
            this.timer.Interval = 1000;
            this.timer.Elapsed += new System.Timers.ElapsedEventHandler(timer_Elapsed);
            this.timer.AutoReset = true;
            // The timer is built here but left disabled.
            this.timer.Enabled = false;
        }
        #endregion

        #region 展开回答界面或者隐藏回答界面事件
        /// <summary>
        /// When the answer pane opens, the card panel is closed first, with the same height
        /// adjustment as BtnExpand_Click. On either state, the subject width and the answer scroll
        /// bar are recomputed for the new panel size.
        /// </summary>
        private void splitContainerStandardEx1_SplitStateChanged(object sender, EventArgs e)
        {
            if (splitContainerStandardEx1.SpliterPanelState == SpliterPanelState.Expanded)//展开状态
            {
                if (this.panelExTitleCard.Visible == true)
                {
                    this.BtnExpand.Text = "下拉";
                    this.panelExTitleCard.Visible = false;
                    this.panelExBottom.Height = this.panelExBottom.Height - this.panelExTitleCard.Height;
                }
                this.BtnResolve.Text = "隐藏回答";
            }
            else
                this.BtnResolve.Text = "查看回答";
            this.txtLabSubject.Width = this.scrollablePanel1.Width - 10;
            this.SetScrollSubject(rtxtResolve, ResolveScrollBar);
        }
        #endregion
        #region 题目滚动块滚动事件
        private void hScrollBarSubject_Scroll(object sender, EventArgs e)
        {
            // Only the horizontal position is copied. ScrollBarSubject_Scroll handles the vertical
            // one.
            scrollablePanel1.AutoScrollHPos = hScrollBarSubject.Value; //滚动条之和内容相结合
        }
        #endregion

        #region 点击题目后控制题目滚动块
        private void txtLabSubject_Click(object sender, EventArgs e)
        {
            // Moving focus to the panel lets later wheel turns reach
            // scrollablePanel1_ScrollMouseWheel, which keeps both subject bars in step.
            scrollablePanel1.Focus();
        }
        #endregion
        private void scrollablePanel1_ScrollMouseWheel(object sender, MouseEventArgs e)
        {
            // This is the reverse of the two bar Scroll handlers: after the panel scrolls itself,
            // its positions are copied back onto the bars.
            ScrollBarSubject.Value = scrollablePanel1.AutoScrollVPos;
            hScrollBarSubject.Value = scrollablePanel1.AutoScrollHPos;
        }
        #region 考试时间控制
        private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The span is formatted as days.hours:minutes:seconds, and the first eight characters
            // are kept. For example, 1 h 2 min 3 s gives "00.01:02:03", which becomes "00.01:02".
            htLabTime["ShowTime"] = (DateTime.Now - this.startTime).ToString(@"dd\.hh\:mm\:ss").Substring(0, 8);
            PublicFunction.ControlsLabel(this.htLabTime);//显示考试时间
        }
        #endregion

        #region 异步读取试卷数据
        /// <summary>开启线程异步读取试卷数据</summary>
        /// <param name="pageSum">搜索结果中每一个模块（试卷、错题集）的试题个数</param>
        public void LoadTopics(int pageSum)
        {
            // Replaces th with a fresh thread. The earlier thread is not waited on.
            this.th = new Thread(() => doTopicsLoad(pageSum));
            th.Start();
        }
        #endregion

        private void ResolveScrollBar_MouseWheel(object sender, MouseEventArgs e)
        {
            // Each wheel notch moves the answer bar 30 units, clamped to 0 and Maximum. For
            // example, Value 20 scrolled up gives 0; Value 90 scrolled down with Maximum 100 gives
            // 100, because 120 is not below 100.
            int iSize = 30;
            if (e.Delta > 0)//向上滚动
            {
                if (ResolveScrollBar.Value >= iSize)
                {
                    ResolveScrollBar.Value = ResolveScrollBar.Value - iSize;
                }
                else
                {
                    ResolveScrollBar.Value = 0;
                }
            }
            else
            {
                if ((ResolveScrollBar.Value + iSize) < ResolveScrollBar.Maximum)
                {
                    ResolveScrollBar.Value = ResolveScrollBar.Value + iSize;
                }
                else
                {
                    ResolveScrollBar.Value = ResolveScrollBar.Maximum;
                }
            }
            // Moves the answer text to match the bar's new value, the same call the bar's own
            // Scroll handler makes.
            ScrollSubject(rtxtResolve, ResolveScrollBar);
        }

        /// <summary>
        /// 鼠标在回答框滚动，则回答框出现滚动块
        /// </summary>
        private void rtxtResolve_MouseWheel(object sender, MouseEventArgs e)
        {
            // Focus goes to the bar so that wheel input reaches ResolveScrollBar_MouseWheel, which
            // moves it by 30 per notch.
            this.ResolveScrollBar.Focus();
        }

        private void ResolveScrollBar_Scroll(object sender, EventArgs e)
        {
            ScrollSubject(rtxtResolve, ResolveScrollBar);
        }


        private void txtLabSubject_MouseWheel(object sender, MouseEventArgs e)
        {
            // Same pattern as the answer box: focus goes to the subject bar so that it takes the
            // wheel input.
            this.ScrollBarSubject.Focus();
        }

        /// <summary>在题目框的滚动块滚动，则题目也会动态显示</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScrollBarSubject_Scroll(object sender, EventArgs e)
        {
            // The panel's vertical position follows the bar. scrollablePanel1_ScrollMouseWheel
            // does the opposite direction.
            this.scrollablePanel1.AutoScrollVPos = this.ScrollBarSubject.Value;
        }


        #region 排列科目内容
        /// <summary>
        /// 排序科目文本，确保选项和文本，文本框的位置和高度都正确
        /// </summary>
        public void SortControl()
        {
            // Both collections are filled from the last index down, and the loop below walks them
            // from the end. As a result, controls are placed in their original Controls order.
            List<Control> lstControl = new List<Control>();
            for (int i = this.scrollablePanel1.Controls.Count - 1; i >= 0; i--)
            {
                Control ctrl = this.scrollablePanel1.Controls[i];
                if (ctrl is GMCheckBox || ctrl is GMRadioButton || ctrl is Paway.Windows.Forms.QQTextBoxEx || ctrl is GMButton || ctrl is Label)
                {
                    lstControl.Add(ctrl);
                }
            }

            // Link labels are gathered on their own. Each one's Tag is a PictureBox whose Tag is
            // the control it belongs to.
            List<Control> lstLblControl = new List<Control>();
            for (int i = this.scrollablePanel1.Controls.Count - 1; i >= 0; i--)
            {
                Control ctrl = this.scrollablePanel1.Controls[i];
                if (ctrl is LinkLabel) lstLblControl.Add(ctrl);
            }

            int row = 0;
            Paway.Windows.Forms.QQTextBoxEx txtMulti = null;
            GMButton btnDrawImg = null;
            Label labCommon = null;
            // Each visited option takes one 38-pixel row below the subject text. For example, with
            // the subject 100 high, the third positioned control (row 2) lands at Y = 100 + 3 *
            // 38 = 214.
            for (int i = lstControl.Count - 1; i >= 0; i--)
            {
                if (lstControl[i] is GMCheckBox || lstControl[i] is GMRadioButton || lstControl[i] is Paway.Windows.Forms.QQTextBoxEx || lstControl[i] is GMButton || lstControl[i] is Label)
                {
                    // The last multiline QQTextBoxEx seen is remembered, because it anchors the
                    // drawing button after the loop. It still takes a row of its own.
                    if (lstControl[i] is Paway.Windows.Forms.QQTextBoxEx && (lstControl[i] as Paway.Windows.Forms.QQTextBoxEx).Multiline) txtMulti = lstControl[i] as Paway.Windows.Forms.QQTextBoxEx;
                    // A plain Label is only remembered, for placement below everything else.
                    // Because of the continue, it takes no row.
                    if (lstControl[i] is Label)
                    {
                        labCommon = lstControl[i] as Label;
                        continue;
                    }
                    // The "操作题DrawImg" button also takes no row. It is placed later, inside the
                    // multiline text box.
                    if (lstControl[i] is GMButton && (lstControl[i] as GMButton).Tag != null && (lstControl[i] as GMButton).Tag.ToString().Equals("操作题DrawImg"))
                    {
                        btnDrawImg = lstControl[i] as GMButton;
                        continue;
                    }
                    lstControl[i].Location = new Point(lstControl[i].Location.X, this.txtLabSubject.Height + (row + 1) * 38);
                }

                // Each link label sits just right of its own control (its picture's Tag) on the
                // same row.
                lstLblControl.FindAll(l => ((PictureBox)l.Tag).Tag == lstControl[i]).ForEach(l =>
                    l.Location = new Point(lstControl[i].Bounds.X + lstControl[i].Width, this.txtLabSubject.Height + (row + 1) * 38));
                // Reached only by controls that were positioned, so skipped labels and buttons
                // leave no gaps between rows.
                row += 1;
            }

            // The button is set against the box's bottom edge. For example, a box at Y 214 that is
            // 120 high and a 30-high button give 214 + 89 = 303.
            if (btnDrawImg != null && txtMulti != null)
            {
                btnDrawImg.Location = new Point(btnDrawImg.Location.X, txtMulti.Location.Y + (txtMulti.Height - 1 - btnDrawImg.Height));
            }


            // A control raises maxLocY only when its top is below the current value, and then
            // maxLocY becomes that control's bottom. For example, a control at 138 (height 30)
            // gives 168, one at 176 gives 206, and one at 150 is ignored. Labels are not counted.
            int maxLocY = 0;
            for (int i = this.scrollablePanel1.Controls.Count - 1; i >= 0; i--)
            {
                Control ctrl = this.scrollablePanel1.Controls[i];
                if (ctrl is GMCheckBox || ctrl is GMRadioButton || ctrl is GMButton || ctrl is TextBox)
                {
                    if (maxLocY < ctrl.Location.Y) { maxLocY = ctrl.Location.Y + ctrl.Height; }
                }
            }

            // The common label goes 30 pixels under the lowest counted control.
            if (labCommon != null)
                labCommon.Location = new Point(labCommon.Location.X, maxLocY + 30);

            // The subject bar's height follows the laid-out content, so it has to be set again
            // after each new arrangement.
            ScrollBarSubject.Height = maxLocY + 30;

            // The answer bar is recomputed last, after the subject content has its final size.
            SetScrollSubject(rtxtResolve, ResolveScrollBar);
        }
        #endregion
        #region 点击下拉事件
        private void BtnExpand_Click(object sender, EventArgs e)
        {
            // Each show or hide changes the bottom panel by the card panel's height, so that one
            // opens as the other grows.
            if (this.panelExTitleCard.Visible == true)
            {
                BtnExpand.Text = "下拉";
                this.panelExTitleCard.Visible = false;
                this.panelExBottom.Height = this.panelExBottom.Height - this.panelExTitleCard.Height;//以下方面版扩大下拉面板即题号面板
            }
            else
            {
                BtnExpand.Text = "收起";
                this.panelExBottom.Height = this.panelExBottom.Height + this.panelExTitleCard.Height;
                this.panelExTitleCard.Visible = true;
            }
        }
        #endregion

        /// <summary>
        /// 隐藏回答和显示回答
        /// </summary>
        private void BtnResolve_Click(object sender, EventArgs e)
        {
            // Opening the answer pane first closes the card panel, with the matching height
            // change, so the two are not open together.
            if (splitContainerStandardEx1.SpliterPanelState == SpliterPanelState.Collapsed)
            {
                if (this.panelExTitleCard.Visible == true)
                {
                    this.BtnExpand.Text = "下拉";
                    this.panelExTitleCard.Visible = false;
                    this.panelExBottom.Height = this.panelExBottom.Height - this.panelExTitleCard.Height;
                }
                splitContainerStandardEx1.SpliterPanelState = SpliterPanelState.Expanded;
                this.BtnResolve.Text = "隐藏回答";
            }
            else
            {
                splitContainerStandardEx1.SpliterPanelState = SpliterPanelState.Collapsed;
                this.BtnResolve.Text = "查看回答";
            }
            // Whichever way the pane toggles, the answer scroll bar is recomputed for the new
            // visible area.
            this.SetScrollSubject(rtxtResolve, ResolveScrollBar);
        }
    }
}
