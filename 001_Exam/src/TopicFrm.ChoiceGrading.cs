/*
 * Grades the current question card's answer for true/false, single-choice and multiple-choice
 * items, and also handles card navigation, the comment tree and some custom painting. Each grader
 * reads the option controls in scrollablePanel1 and records the per-option choice in the Hashtable
 * held in the Tag of card TopicCardIndex. It then sets that Hashtable's "AnswerState" to "1" or
 * "0" and sends the same record through SendProgess, keyed by the "ID" of the DataRow stored under
 * "RecordInfo". After grading, correct options are painted green. A wrong outcome can open the
 * explanation panel when cbAutoResolve is on, and a right one can call NextTopic when cbAutoNext
 * is on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Exam.App_Code;
using Exam.Controls;
using Gdu.WinFormUI;

namespace Exam
{
    public partial class TopicFrm : MyDiyFrm
    {
        /// <summary>
        /// 判断
        /// </summary>
        private void rbJudge_Click(object sender, EventArgs e)
        {
            // The handler grades only while a card is selected in LVTitleCard, but it reads the
            // card at TopicCardIndex, so that index must already point at the question being
            // shown.
            if (LVTitleCard.SelectedItems.Count > 0)
            {
                #region 初始化
                Hashtable ht = (Hashtable)LVTitleCard.Items[TopicCardIndex].Tag;
                List<string[]> NewAnswers;
                // An existing list is emptied in place rather than replaced, so the card keeps the
                // same list object and a second grading does not pile entries on top of the first.
                if (ht["SubjectAnswer"] is List<string[]>)
                {
                    NewAnswers = (List<string[]>)ht["SubjectAnswer"];
                    NewAnswers.Clear();
                }
                else
                {
                    NewAnswers = new List<string[]>();
                }
                int i;
                // Walks the panel's controls from last to first; only GMRadioButton children count
                // as options here.
                for (i = scrollablePanel1.Controls.Count - 1; i >= 0; i--)
                {
                    var c = scrollablePanel1.Controls[i];
                    if (c is GMRadioButton)
                    {
                        var item = (GMRadioButton)c;
                        // The handler is detached from every option, so the question is graded
                        // once and later clicks on its options no longer come back here.
                        item.Click -= rbJudge_Click;
                        // Each option adds one entry {text, marker, text}, with the marker "正确"
                        // for the checked option and "错误" for the others; for a panel with 对 and 错
                        // where 对 is picked, the list holds one entry of each.
                        if (item.Checked == true)
                        {
                            //记录用户答题细节
                            NewAnswers.Add(new[] { item.Text, "正确", item.Text });
                        }
                        else if (item.Checked == false)
                        {
                            //记录用户答题细节
                            NewAnswers.Add(new[] { item.Text, "错误", item.Text });
                        }
                    }
                }
                #endregion

                #region 判断是否做对了题目
                GMRadioButton clicked = (GMRadioButton)sender;
                var ThemeBase = new GMRadioButtonThemeBase
                {
                    TextFont = new Font("微软雅黑", 12F, FontStyle.Regular)
                };

                // nResulf stays 0 for a wrong answer and becomes 1 when one of the two matching
                // rules below holds; both rules cannot hold for the same button, since its text is
                // either 对 or 错.
                int nResulf = 0;

                // The judge answer is right when "对" is picked and the key (the tag) is "True", or
                // "错" is picked and the key is "False", the same reading ChangeData uses.
                if (clicked.Text.Equals("对") && clicked.Checked == true && clicked.Tag.Equals("True"))
                {
                    nResulf++;
                    ThemeBase.TextColor = Color.FromArgb(69, 154, 56);//修改正确答案颜色为 绿色
                    clicked.SetNewTheme(ThemeBase);
                }
                if (clicked.Text.Equals("错") && clicked.Checked == true && clicked.Tag.Equals("False"))
                {
                    nResulf++;
                    ThemeBase.TextColor = Color.FromArgb(69, 154, 56);//修改正确答案颜色为 绿色
                    clicked.SetNewTheme(ThemeBase);
                }

                //答错了才调出解析
                if (cbAutoResolve.Checked && nResulf == 0)
                {
                    // Expanding the split container opens the explanation side, and
                    // SetScrollSubject is then given the explanation box and its scroll bar.
                    splitContainerStandardEx1.SpliterPanelState = SpliterPanelState.Expanded;
                    SetScrollSubject(rtxtResolve, ResolveScrollBar);
                }

                // nResulf 0 maps to "0" and anything else to "1"; the same string goes into the
                // card and into the "result" sent with the progress, so both always agree.
                ht["AnswerState"] = nResulf == 0 ? "0" : "1";//做题结果也同时写在题卡中
                ht["SubjectAnswer"] = NewAnswers;//然后把选项记录到控件tag里
                LVTitleCard.Items[TopicCardIndex].Tag = ht;

                //------提交答题进度------
                Hashtable param = new Hashtable();
                // The question ID is read from the DataRow stored under "RecordInfo" in the card tag.
                param.Add("ID", ((DataRow)ht["RecordInfo"])["ID"].ToString());
                // The "Answers" entry is the same list object stored under "SubjectAnswer", so the
                // progress sent matches what the card records.
                param.Add("Answers", NewAnswers);
                param.Add("result", nResulf == 0 ? "0" : "1");
                // SendProgess receives the parameter table, the question ID a second time and the
                // form's ClsType.
                SendProgess(param, ((DataRow)ht["RecordInfo"])["ID"].ToString(), ClsType);

                //----------------------

                ThemeBase.TextColor = Color.FromArgb(247, 71, 135);//修改所选答案颜色为 红色
                clicked.SetNewTheme(ThemeBase);

                var NewThemeBase = new GMRadioButtonThemeBase
                {
                    TextFont = new Font("微软雅黑", 12F, FontStyle.Regular)
                };
                // A second pass paints the correct option green with its own theme object,
                // whichever option was clicked.
                for (i = scrollablePanel1.Controls.Count - 1; i >= 0; i--)
                {
                    var c = scrollablePanel1.Controls[i];
                    if (c is GMRadioButton)
                    {
                        var item = (GMRadioButton)c;
                        // Same rule as above: the correct option is "错" keyed "False" or "对" keyed
                        // "True", and it is painted green.
                        if (item.Tag.Equals("False") && item.Text.Equals("错"))
                        {
                            NewThemeBase.TextColor = Color.FromArgb(69, 154, 56);//修改正确答案颜色为 绿色
                            item.SetNewTheme(NewThemeBase);
                        }
                        else if (item.Tag.Equals("True") && item.Text.Equals("对"))
                        {
                            NewThemeBase.TextColor = Color.FromArgb(69, 154, 56);//修改正确答案颜色为 绿色
                            item.SetNewTheme(NewThemeBase);
                        }
                    }
                }
                #endregion

                // Only a correct judge answer advances, and only with auto-next on.
                if (nResulf != 0 && cbAutoNext.Checked)
                    NextTopic();//下一题
            }
        }

        /// <summary>
        /// 单选
        /// </summary>
        private void rbValidate_Click(object sender, EventArgs e)
        {
            // Same selection guard as the judge handler; the card at TopicCardIndex must hold a
            // DataTable under "SubjectDataTable" with AnswerSubject and RightAnswer columns, which
            // is refilled here.
            if (LVTitleCard.SelectedItems.Count > 0)
            {
                #region 初始化
                Hashtable ht = (Hashtable)LVTitleCard.Items[TopicCardIndex].Tag;
                DataTable rdt = (DataTable)ht["SubjectDataTable"];
                rdt.Clear();//点击某次选项的时候，情况原来的记录
                // answers mirrors the table rows as Answers objects, and it is this list that the
                // progress call sends.
                List<Answers> answers = new List<Answers>();
                for (int i = scrollablePanel1.Controls.Count - 1; i >= 0; i--)
                {
                    var c = scrollablePanel1.Controls[i];
                    if (c is GMRadioButton)
                    {
                        var item = (GMRadioButton)c;
                        // As in the judge handler, the click handler is removed from every option
                        // so the question is graded only once.
                        item.Click -= rbValidate_Click;
                        // Each option's Tag is a string array where [0] is the option text
                        // recorded as AnswerSubject and [1] is "true" or "false" for whether it is
                        // the correct option; the recorded RightAnswer column holds whether the
                        // option was checked, not its correctness.
                        string[] Options = (string[])item.Tag;
                        string RightAnswer = Options[1];
                        // Rows follow reverse panel order, so three options with the middle one
                        // checked give false, true, false read from the last control back.
                        if (item.Checked == true)
                        {
                            DataRow dr = rdt.NewRow();
                            dr["AnswerSubject"] = Options[0];
                            dr["RightAnswer"] = "true";//记录是否被选中
                            rdt.Rows.Add(dr);
                            Answers ans = new Answers();
                            ans.AnswerSubject = Options[0];
                            ans.RightAnswer = "true";
                            answers.Add(ans);

                        }
                        else
                        {
                            DataRow dr = rdt.NewRow();
                            dr["AnswerSubject"] = Options[0];
                            dr["RightAnswer"] = "false";//记录是否被选中
                            rdt.Rows.Add(dr);
                            Answers ans = new Answers();
                            ans.AnswerSubject = Options[0];
                            ans.RightAnswer = "false";
                            answers.Add(ans);
                        }
                    }
                }
                GMRadioButton clicked = (GMRadioButton)sender;
                var ThemeBase = new GMRadioButtonThemeBase
                {
                    TextFont = new Font("微软雅黑", 12F, FontStyle.Regular)
                };

                string[] pickedOptions = (string[])clicked.Tag;
                string pickedRightAnswer = pickedOptions[1];//右边答案是真正的正确答案
                // The answer counts as right ("1") only when the clicked button is checked and its
                // own Tag marks it correct; every other case gives "0".
                ht["AnswerState"] = clicked.Checked == true && pickedRightAnswer.Equals("true") ? "1" : "0";
                ht["SubjectDataTable"] = rdt;//然后把选项记录到控件数据rdt中
                LVTitleCard.Items[TopicCardIndex].Tag = ht;
                //------提交答题进度------
                Hashtable param = new Hashtable();
                param.Add("ID", ((DataRow)ht["RecordInfo"])["ID"].ToString());
                param.Add("Answers", answers);
                // The same expression as the card state, so the sent result and the stored
                // "AnswerState" agree.
                param.Add("result", clicked.Checked == true && pickedRightAnswer.Equals("true") ? "1" : "0");
                SendProgess(param, ((DataRow)ht["RecordInfo"])["ID"].ToString(), ClsType);
                //----------------------

                //答案做错遭解析
                if (clicked.Checked == true && pickedRightAnswer.Equals("false") && cbAutoResolve.Checked)
                {
                    splitContainerStandardEx1.SpliterPanelState = SpliterPanelState.Expanded;
                    SetScrollSubject(rtxtResolve, ResolveScrollBar);
                }

                // A correct pick is painted green; a wrong one red, and all correct options are
                // painted green by the loop below.
                if (clicked.Checked == true && pickedRightAnswer.Equals("true"))
                {
                    ThemeBase.TextColor = Color.FromArgb(69, 154, 56);//修改正确答案颜色为 绿色
                    clicked.SetNewTheme(ThemeBase);
                }
                else
                {
                    ThemeBase.TextColor = Color.FromArgb(247, 71, 135);//修改所选答案颜色为 红色
                    clicked.SetNewTheme(ThemeBase);

                    var NewThemeBase = new GMRadioButtonThemeBase
                    {
                        TextFont = new Font("微软雅黑", 12F, FontStyle.Regular)
                    };

                    // Runs only after a wrong pick and paints every option whose Tag says "true"
                    // green, so the correct choice is shown.
                    for (int i = scrollablePanel1.Controls.Count - 1; i >= 0; i--)
                    {
                        var c = scrollablePanel1.Controls[i];
                        if (c is GMRadioButton)
                        {
                            var item = (GMRadioButton)c;
                            string[] Options = (string[])item.Tag;
                            string RightAnswer = Options[1];

                            if (RightAnswer.Equals("true"))
                            {
                                NewThemeBase.TextColor = Color.FromArgb(69, 154, 56);//修改正确答案颜色为 绿色
                                item.SetNewTheme(NewThemeBase);
                            }
                        }
                    }
                }

                // Advancing needs the same right-answer test plus cbAutoNext.
                if (clicked.Checked == true && pickedRightAnswer.Equals("true") && cbAutoNext.Checked)
                    NextTopic();
                #endregion
            }
        }

        /// <summary>
        /// 多选
        /// </summary>
        private void btnValidate_Click(object sender, EventArgs e)
        {
            // Multiple choice is graded from a button press instead of option clicks, and it reads
            // GMCheckBox options from scrollablePanel1.
            if (LVTitleCard.SelectedItems.Count > 0)
            {
                //----确认是否已做-----
                GMButton checkButton = (GMButton)sender;
                // The button is disabled first so the question cannot be graded twice; it is
                // turned back on only when the check below rejects the answer.
                checkButton.Enabled = false;//“判断”按钮不可用
                // The first pass only counts ticked boxes.
                int nCheckedCount = 0;
                Hashtable ht = (Hashtable)LVTitleCard.Items[TopicCardIndex].Tag;
                DataTable rdt = (DataTable)ht["SubjectDataTable"];
                rdt.Clear();
                List<Answers> answers = new List<Answers>();
                for (int i = scrollablePanel1.Controls.Count - 1; i >= 0; i--)
                {
                    var c = scrollablePanel1.Controls[i];
                    if (c is GMCheckBox)
                    {
                        var item = (GMCheckBox)c;
                        if (item.Checked)
                            nCheckedCount++;
                    }
                }
                // Fewer than two ticks, including none, shows a message and leaves the card, its
                // table and the progress untouched.
                if (nCheckedCount < 2)
                {
                    checkButton.Enabled = true;//“判断”按钮恢复可用
                    new MessageFrm("提示", "至少选择【2】个选项，请重新作答", "确定", null, null, false).ShowDialog(this);
                }
                //-------------------

                else//至少选了两个才判断
                {
                    //-------------给参与判断的内容写入数据----------
                    for (int i = scrollablePanel1.Controls.Count - 1; i >= 0; i--)
                    {
                        // The second pass records one row and one Answers item per checkbox, with
                        // RightAnswer holding whether the box is ticked, as in the single-choice
                        // handler.
                        var c = scrollablePanel1.Controls[i];
                        if (c is GMCheckBox)
                        {
                            var item = (GMCheckBox)c;
                            string[] Options = (string[])item.Tag;

                            if (item.Checked == true)
                            {
                                //--------把当前选项的结果信息写入第二datatable------
                                DataRow dr = rdt.NewRow();
                                dr["AnswerSubject"] = Options[0];
                                dr["RightAnswer"] = "true";//记录是否被选中
                                rdt.Rows.Add(dr);
                                Answers ans = new Answers();
                                ans.AnswerSubject = Options[0];
                                ans.RightAnswer = "true";
                                answers.Add(ans);
                            }
                            else
                            {
                                //--------把当前选项的结果信息写入第二datatable------
                                DataRow dr = rdt.NewRow();
                                dr["AnswerSubject"] = Options[0];
                                dr["RightAnswer"] = "false";//记录是否被选中
                                rdt.Rows.Add(dr);
                                Answers ans = new Answers();
                                ans.AnswerSubject = Options[0];
                                ans.RightAnswer = "false";
                                answers.Add(ans);
                            }
                        }
                    }
                    //-----------------------------------------------

                    //----把正确答案设置高亮，并判断作答正误---------
                    int nAnswerResult = 0;
                    // nAnswerResult counts errors: each missed correct option and each ticked
                    // wrong option adds 1, and only 0 means right ("1"). With 4 options where B and C
                    // are correct and A and B are ticked, the count is 2.
                    for (int i = scrollablePanel1.Controls.Count - 1; i >= 0; i--)
                    {
                        var c = scrollablePanel1.Controls[i];
                        if (c is GMCheckBox)
                        {
                            var item = (GMCheckBox)c;
                            string[] Options = (string[])item.Tag;
                            string RightAnswer = Options[1];


                            // Each option gets a fresh green checkbox theme; its text colour stays
                            // the theme default unless one of the three cases below applies.
                            var ThemeBase = new ThemeCheckBoxGreen
                            {
                                TextFont = new Font("微软雅黑", 12F, FontStyle.Regular)
                            };
                            // A ticked correct option turns green and adds no error.
                            if (item.Checked == true && RightAnswer.ToLower().Equals("true"))
                                ThemeBase.TextColor = Color.FromArgb(69, 154, 56);

                            if (item.Checked == false && RightAnswer.ToLower().Equals("true"))
                            {
                                // A missed correct option is ticked by the code and painted red so
                                // it shows up; setting Checked true here does not trip the next
                                // test, which only fires when the Tag is "false", so the option is
                                // counted once.
                                item.Checked = true;
                                ThemeBase.TextColor = Color.FromArgb(247, 71, 135);
                                nAnswerResult++;
                            }
                            if (item.Checked == true && RightAnswer.ToLower().Equals("false"))
                            {
                                // A ticked wrong option is shown as Indeterminate in red.
                                item.CheckState = CheckState.Indeterminate;
                                ThemeBase.TextColor = Color.FromArgb(247, 71, 135);
                                nAnswerResult++;
                            }
                            item.SetNewTheme(ThemeBase);
                        }
                    }
                    #region 写入控件
                    // Unlike nResulf in the judge handler, where nonzero means right, here a zero
                    // error count maps to "1".
                    ht["AnswerState"] = nAnswerResult == 0 ? "1" : "0";//做题结果也同时写在题卡里
                    ht["SubjectDataTable"] = rdt;//然后把选项记录到控件tag里
                    LVTitleCard.Items[TopicCardIndex].Tag = ht;

                    //------提交答题进度------
                    Hashtable param = new Hashtable();
                    param.Add("ID", ((DataRow)ht["RecordInfo"])["ID"].ToString());
                    param.Add("Answers", answers);
                    param.Add("result", nAnswerResult == 0 ? "1" : "0");
                    SendProgess(param, ((DataRow)ht["RecordInfo"])["ID"].ToString(), ClsType);
                    //----------------------

                    #endregion
                    if (nAnswerResult == 0 && cbAutoNext.Checked)
                    {
                        // A right answer with auto-next goes to the next topic, and a wrong one
                        // with auto-resolve opens the explanation, so at most one of the two
                        // happens; in both cases the button stays disabled.
                        NextTopic();//下一题
                    }
                    else if (nAnswerResult != 0 && cbAutoResolve.Checked)//答案做错遭解析
                    {
                        splitContainerStandardEx1.SpliterPanelState = SpliterPanelState.Expanded;
                        SetScrollSubject(rtxtResolve, ResolveScrollBar);
                    }
                }
            }

        }

        private void LVTitleCard_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Acts only when a card is selected: ChangeData loads the question, then the scrollbar
            // is set to the selected card's index so the scroll position and the card list agree.
            if (LVTitleCard.SelectedIndices.Count > 0)
            {
                ChangeData();
                //-----------滚动条复位------------
                scrollbar.Value = LVTitleCard.SelectedItems[0].Index;
                //---------------------------------
            }
        }

        private void TopicFrm_Load(object sender, EventArgs e)
        {
            // UpdateStyles reapplies the control style bits already set on the form before the
            // comment tree is prepared.
            UpdateStyles();
            // The comment tree uses a list of one image, Properties.Resources.UserHead, at 32 by
            // 32 pixels with 32-bit colour depth, so every node that uses an image shows that
            // picture.
            ImageList imageList = new ImageList();
            imageList.Images.Add(Properties.Resources.UserHead);
            imageList.ColorDepth = ColorDepth.Depth32Bit;
            imageList.ImageSize = new Size(32, 32);
            tvComment.ImageList = imageList;

            // The three tree handlers are attached here in Load, so attaching them again elsewhere
            // would make each run twice.
            tvComment.NodeMouseClick += tvComment_NodeMouseClick;
            tvComment.BeforeSelect += tvComment_BeforeSelect;
            tvComment.MouseWheel += tvComment_MouseWheel;
        }

        /// <summary>
        /// 禁止选中
        /// </summary>
        private void tvComment_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Cancelling every selection means no node is ever highlighted, while clicks still
            // reach NodeMouseClick.
            e.Cancel = true;
        }

        /// <summary>
        /// 加载更多评论
        /// </summary>
        private void tvComment_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only a node whose text is exactly "查看更多评论" acts as a load-more link; the text
            // comparison is the only test.
            if (e.Node.Text.Equals("查看更多评论"))
            {
                e.Node.Text = "正在加载...";
                // DoEvents lets the "正在加载..." text paint before the call blocks the UI thread, and
                // the 100 ms sleep keeps it on screen briefly.
                Application.DoEvents();
                Thread.Sleep(100);
                // CommentPageIndex is raised first and the new value is passed, so each click asks
                // for the next page, for example page 2 when it was 1; the comments belong to the
                // card named by LVTitleCard.SelectedItems[0].Name, which needs a selected card.
                PublicFunction.GetComment(tvComment, LVTitleCard.SelectedItems[0].Name, CommentPageIndex = ++CommentPageIndex, CommentScrollBar);
                // The link text is put back afterwards so the same node can be clicked for the
                // following page.
                e.Node.Text = "查看更多评论";
            }
        }

        /// <summary>
        /// 评论滚动条焦点
        /// </summary>
        private void tvComment_MouseWheel(object sender, MouseEventArgs e)
        {
            // Every wheel turn over the comment tree moves focus to CommentScrollBar.
            CommentScrollBar.Focus();
        }

        /// <summary>
        /// 中间的卡片鼠标滚动
        /// </summary>
        private void LVTitleCard_MouseWheel(object sender, MouseEventArgs e)
        {
            try
            {
                // The step is a third of the wheel delta, made positive, so a standard notch of
                // 120 gives 40 and scrollbar.Value moves by 40.
                int minus = Math.Abs(e.Delta / 3);/*减数*/
                if (e.Delta > 0)/*正数*/
                {
                    // Scrolling up stops at 0: from Value 25 with a step of 40 the value becomes 0
                    // rather than -15.
                    if (scrollbar.Value >= 0 && scrollbar.Value < minus)
                        scrollbar.Value = 0;
                    else
                        scrollbar.Value -= minus;
                }
                else/*负数*/
                {
                    var added = scrollbar.Value + minus;/*和*/
                    // Scrolling down stops at Maximum: with Maximum 100 and Value 80, 80 + 40 -
                    // 100 = 20 is positive, so Value becomes 100.
                    int k = added - scrollbar.Maximum;
                    if (k > 0)
                        scrollbar.Value = scrollbar.Maximum;
                    else
                        scrollbar.Value += minus;
                }
                // Value is treated as an item index, and the list scrolls that item into view; any
                // exception from these steps is caught and dropped.
                LVTitleCard.EnsureVisible(scrollbar.Value);
            }
            catch (Exception)
            {
            }
            // The form is invalidated whether or not the scroll went through.
            Invalidate();
        }

        /// <summary>
        /// 中间卡片滚动条操作时自动定位试题
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scrollbar_Scroll(object sender, EventArgs e)
        {
            // Uses the same mapping as the wheel handler: the scrollbar's value is the index of
            // the card brought into view.
            LVTitleCard.EnsureVisible(scrollbar.Value);
        }

        /// <summary>
        /// 边框
        /// </summary>
        private void panelExOption_Paint(object sender, PaintEventArgs e)
        {
            Pen LJPen = new Pen(Color.FromArgb(193, 213, 232));
            // Draws the top and bottom border lines of the option panel in its own client
            // coordinates; the bottom line sits at Height - 1 so it stays inside the client area.
            e.Graphics.DrawLine(LJPen, new Point(0, 0), new Point(panelExOption.Width, 0));
            e.Graphics.DrawLine(LJPen, new Point(0, panelExOption.Height - 1), new Point(panelExOption.Width, panelExOption.Height - 1));
            // A new pen is created on each paint, so it is disposed once both lines are drawn.
            LJPen.Dispose();
        }

        /// <summary>
        /// 绘制tree卡片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvTitleCard_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // Each drawn node gets a fixed 50 by 50 outline at the graphics origin, in the same
            // border colour as the option panel; the node's own bounds are not used.
            Pen LJPen = new Pen(Color.FromArgb(193, 213, 232));
            e.Graphics.DrawRectangle(LJPen, new Rectangle(0, 0, 50, 50));
            LJPen.Dispose();
        }
    }
}
