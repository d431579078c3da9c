/*
 * Builds the question-display and grading handlers of the exam form on a panel of controls,
 * `scrollablePanel1`. Each option picture gets a link label whose Tag holds a hidden PictureBox.
 * Hovering the link shows the picture, and clicking it merges every linked picture into one image
 * that opens in a separate window. The grading handlers read the panel's check boxes or text boxes
 * and colour them right or wrong. They write the result into the Hashtable kept in the current
 * `LVTitleCard` item's Tag and report it through `SendProgess`. Two helpers keep a custom scroll
 * bar in step with a rich text box's native vertical scroll state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Gdu.WinFormUI;
using Paway.Windows.Forms;
using System.Linq;

using Exam.Controls;
using Exam.App_Code;
using System.Runtime.InteropServices;
using System.Drawing;
using Exam.Controls.TransForm;
using aw = q3uifC6dT931xg0UY6;
namespace Exam
{
    public partial class TopicFrm : MyDiyFrm
    {
        #region /***在信纸上显示条目  */
        //在信纸上显示条目
        public void ShowLinkLableImage(int i, string ImagePath, Control c)
        {
            // Adds a "查看" link for option i, plus a hidden PictureBox holding that option's image;
            // the link reaches the picture only through its Tag.
            LinkLabel llab = new LinkLabel();
            llab.AutoSize = true;
            llab.Text = "查看";
            // The font family name comes from that call; the same call and size are used for the
            // merged image's letters and the graded check boxes.
            llab.Font = new System.Drawing.Font(aw.KYJngMCOCJNSf8T7gH.Ushn1vyok(2254), 12F, System.Drawing.FontStyle.Regular);
            llab.LinkBehavior = LinkBehavior.NeverUnderline;

            PictureBox parentPictureBox = new PictureBox();
            parentPictureBox.Visible = false;
            parentPictureBox.Image = Image.FromFile(ImagePath);
            // The option letter rides on the Image itself, not the PictureBox, because
            // `VerticalMergeImages` only receives the images and draws this Tag beside each one.
            parentPictureBox.Image.Tag = PublicFunction.charStr[i].ToString();
            parentPictureBox.Tag = c;

            llab.Tag = parentPictureBox;
            #region === 鼠标事件 ===
            llab.MouseEnter += new EventHandler(llab_MouseEnter);
            llab.MouseLeave += new EventHandler(llab_MouseLeave);
            llab.Click += new EventHandler(llab_Click);
            #endregion

            // Links stack in 38-pixel rows under the subject label, starting one row down: i = 2
            // gives y = txtLabSubject.Height + 114, with x set 10 pixels past the width of control
            // c.
            llab.Location = new Point(txtLabSubject.Location.X + 10 + c.Width, txtLabSubject.Height + (i + 1) * 38);

            // The picture is added to the panel before its link, so it lives in the same client
            // coordinates that `llab_MouseEnter` positions it in.
            scrollablePanel1.Controls.Add(parentPictureBox);
            scrollablePanel1.Controls.Add(llab);
        }



        private void llab_Click(object sender, EventArgs e)
        {


            // Collects the image of every LinkLabel on the panel, not just the clicked one,
            // walking the controls from last to first.
            List<Image> images = new List<Image>();

            for (int i = scrollablePanel1.Controls.Count - 1; i >= 0; i--)
            {
                Control ct = scrollablePanel1.Controls[i];

                if (ct is LinkLabel)
                {
                    LinkLabel lbl = (LinkLabel)ct;
                    images.Add(((PictureBox)lbl.Tag).Image);
                }
            }
            // Only one merged-image window exists at a time; while it is open, a click just brings
            // it forward and nothing is re-merged or re-saved.
            if (tmimg == null || tmimg.IsDisposed)
            {


                Image merged = VerticalMergeImages(images);

               // The merged picture is written to a file under the startup folder, named by that
               // call, and the window is handed only the path, so the bitmap can be disposed right
               // after saving.
               string mergedPath= Application.StartupPath+ aw.KYJngMCOCJNSf8T7gH.Ushn1vyok(11872);
                merged.Save(mergedPath);
                merged.Dispose();
                tmimg = new TransMain(new List<string> { mergedPath });
                tmimg.Show();



            }
            else
            {
                tmimg.Activate();

            }
        }



        /// <summary>
        /// Stacks the images top to bottom on one bitmap, with a 20-pixel left column where each
        /// image's Tag text is drawn as its label.
        /// </summary>
        public System.Drawing.Image VerticalMergeImages(List<System.Drawing.Image> li)
        {
            int iWid = 0;

            int iHei = 0;

            for (int j = 0; j < li.Count; j++)
            {

                // The height adds j*10 for image j, so gaps grow down the list: heights 100, 50
                // and 80 give 100 + 60 + 100 = 260.
                iHei += li[j].Height + j * 10;




            }


            // Width is the widest image plus the 20-pixel label column.
            iWid = li.OrderByDescending(img => img.Width).Skip(0).Take(1).SingleOrDefault().Width + 20;


            System.Drawing.Bitmap srcBitmap = new System.Drawing.Bitmap(iWid, iHei);

            System.Drawing.Graphics graph = System.Drawing.Graphics.FromImage(srcBitmap);

            for (int j = 0; j < li.Count; j++)
            {



                // Images are placed from the bottom up by subtracting each height. With 100, 50
                // and 80 in a 260-pixel bitmap, they land at y 160, 100 and 10, so the last image
                // in the list ends up on top. Because `llab_Click` lists the links in reverse
                // panel order, the first-added option sits at the top.
                iHei -= li[j].Height;


                // Each image is labelled with its own option's letter (kept in the image's Tag).
                graph.DrawString(li[j].Tag.ToString(), new System.Drawing.Font(aw.KYJngMCOCJNSf8T7gH.Ushn1vyok(2254), 12F, System.Drawing.FontStyle.Regular), new SolidBrush(Color.Black), 0, iHei - j * 10);
                graph.DrawImage(li[j], 20, iHei - j * 10, li[j].Width, li[j].Height);
            }







            // Only the Graphics is released here; the returned bitmap belongs to the caller, which
            // saves and disposes it.
            graph.Dispose();






            return srcBitmap;
        }

        private void llab_MouseLeave(object sender, EventArgs e)
        {
            // Hides the picture again when the mouse leaves its link.
            LinkLabel llab = (LinkLabel)sender;
            PictureBox pb = (PictureBox)llab.Tag;


            pb.Visible = false;
        }
        /// <summary>
        /// Shows the picture at full size just below and right of the cursor (not under it, where it would take the
        /// mouse from the link), in the coordinates of the panel that holds it.
        /// </summary>
        private void llab_MouseEnter(object sender, EventArgs e)
        {
            LinkLabel llab = (LinkLabel)sender;
            PictureBox pb = (PictureBox)llab.Tag;
            // The picture box is resized to the image each time, so it shows at full size.
            pb.Size = pb.Image.Size;
            pb.Location = scrollablePanel1.PointToClient(Control.MousePosition + new Size(16, 16));
            pb.Visible = true;
        }
        #endregion



        private void btnAnswer_Click(object sender, EventArgs e)
        {
            // Nothing happens unless a card is selected. The button is disabled before saving so
            // the same answer cannot be sent twice.
            if (LVTitleCard.SelectedItems.Count > 0)
            {
                ((GMButton)sender).Enabled = false;
                Hashtable ht = (Hashtable)LVTitleCard.Items[TopicCardIndex].Tag;

                // Only the first text box found, scanning from the end of the panel, is read; the
                // break stops after it.
                for (int i = scrollablePanel1.Controls.Count - 1; i >= 0; i--)
                {
                    Control ct = scrollablePanel1.Controls[i];

                    if (ct is QQTextBoxEx)
                    {
                        QQTextBoxEx qqt = ct as QQTextBoxEx;


                        ht["SubjectAnswer"] = qqt.Text;

                        // This answer is stored and reported as answered ("1") without comparing
                        // it to any solution.
                        ht["AnswerState"] = "1";
                        LVTitleCard.Items[TopicCardIndex].Tag = ht;

                        Hashtable hsHtbl = new Hashtable();
                        hsHtbl.Add("SubjectID", ((DataRow)ht["RecordInfo"])["Guid"].ToString());
                        hsHtbl.Add("SubjectAnswer", qqt.Text);
                        hsHtbl.Add("AnswerTrue", "1");
                        SendProgess(hsHtbl, ((DataRow)ht["RecordInfo"])["Guid"].ToString(), ClsType);
                        // `SendProgess` runs before `NextTopic`, while the current card's data is
                        // still selected.
                        NextTopic();
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Follows the same steps as `btnAnswer_Click`: it saves and reports the last text box's
        /// text as answered and moves to the next topic.
        /// </summary>
        private void btnAnalysis_Click(object sender, EventArgs e)
        {
            if (LVTitleCard.SelectedItems.Count > 0)
            {
                ((GMButton)sender).Enabled = false;
                Hashtable ht = (Hashtable)LVTitleCard.Items[TopicCardIndex].Tag;

                for (int i = scrollablePanel1.Controls.Count - 1; i >= 0; i--)
                {
                    Control ct = scrollablePanel1.Controls[i];

                    if (ct is QQTextBoxEx)
                    {
                        QQTextBoxEx qqt = ct as QQTextBoxEx;


                        ht["SubjectAnswer"] = qqt.Text;

                        ht["AnswerState"] = "1";
                        LVTitleCard.Items[TopicCardIndex].Tag = ht;

                        Hashtable hsHtbl = new Hashtable();
                        hsHtbl.Add("SubjectID", ((DataRow)ht["RecordInfo"])["Guid"].ToString());
                        hsHtbl.Add("SubjectAnswer", qqt.Text);
                        hsHtbl.Add("AnswerTrue", "1");
                        SendProgess(hsHtbl, ((DataRow)ht["RecordInfo"])["Guid"].ToString(), ClsType);
                        NextTopic();
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// Copies the rich text box's native vertical scroll range into the custom scroll bar,
        /// resets it to the top and sets the text margins.
        /// </summary>
        public void SetScrollSubject(RichTextBoxEx txt, GMVScrollBar ScrollBar)
        {
            //设置滚动条参数
            PublicFunction.SCROLLINFO ScrollInfo = new PublicFunction.SCROLLINFO();
            ScrollInfo.cbSize = (uint)Marshal.SizeOf(ScrollInfo);
            ScrollInfo.fMask = 23;
            PublicFunction.GetScrollInfo(txt.Handle, PublicFunction.SB_VERT, ref  ScrollInfo);

            ScrollBar.Maximum = ScrollInfo.nMax - (int)ScrollInfo.nPage + 1;
            ScrollBar.Minimum = ScrollInfo.nMin;
            ScrollBar.Value = 0;
            ScrollBar.SmallChange = 1;
            ScrollBar.LargeChange = (int)ScrollInfo.nPage;
            ScrollBar.Height = txt.Height;
            txt.LeftMargin = 10;
            txt.TopMargin = 5;
            txt.RightMargin = 15;

        }

        /// <summary>
        /// Moves the rich text box to the custom scroll bar's current Value. It sets the native
        /// position first, then sends a vertical-scroll message so the control actually scrolls to
        /// it.
        /// </summary>
        public void ScrollSubject(RichTextBoxEx txt, GMVScrollBar ScrollBar)
        {
            IntPtr lParam = new IntPtr(0);
            IntPtr wParam;
            //设置滚动条参数
            PublicFunction.SCROLLINFO ScrollInfo = new PublicFunction.SCROLLINFO();
            ScrollInfo.cbSize = (uint)Marshal.SizeOf(ScrollInfo);
            ScrollInfo.fMask = 23;
            PublicFunction.GetScrollInfo(txt.Handle, PublicFunction.SB_VERT, ref  ScrollInfo);
            ScrollInfo.nPos = ScrollBar.Value;
            PublicFunction.SetScrollInfo(txt.Handle, PublicFunction.SB_VERT, ref  ScrollInfo, true);
            // The low word carries the scroll code and the high word the position: nPos 3 gives 5
            // + 196608.
            wParam = new IntPtr(5 + 65536 * ScrollInfo.nPos);
            //发送滚动消息
            PublicFunction.SendMessage(txt.Handle, PublicFunction.WM_VSCROLL, wParam, lParam);
        }

        /// <summary>
        /// Grades a multiple-choice question. Each check box Tag is {option text, "true"/"false"}.
        /// wrongCount counts mistakes, so zero means fully correct and maps to "1".
        /// </summary>
        private void btnValidateUncertain_Click(object sender, EventArgs e)
        {
            if (LVTitleCard.SelectedItems.Count > 0)
            {
                ((GMButton)sender).Enabled = false;
                int wrongCount = 0;
                Hashtable ht = (Hashtable)LVTitleCard.Items[TopicCardIndex].Tag;

                // The card's answer table is emptied first, so each grading rebuilds it from the
                // current check boxes.
                DataTable dataSubjectAnswer = (DataTable)ht["SubjectDataTable"];



                dataSubjectAnswer.Clear();
                List<Answers> ansList = new List<Answers>();



                // The first pass records every option's checked or unchecked state, both in the
                // card's table and in the list sent with the progress report.
                for (int i = scrollablePanel1.Controls.Count - 1; i >= 0; i--)
                {
                    Control ct = scrollablePanel1.Controls[i];

                    if (ct is GMCheckBox)
                    {
                        GMCheckBox chk = (GMCheckBox)ct;
                        string[] strTag = (string[])chk.Tag;
                        // Rows are only recorded while the card has no answer state yet.
                        if (chk.Checked == true && string.IsNullOrEmpty(ht["AnswerState"].ToString()))
                        {
                            DataRow dr = dataSubjectAnswer.NewRow();
                            dr["AnswerSubject"] = strTag[0];
                            dr["RightAnswer"] = "true";
                            dataSubjectAnswer.Rows.Add(dr);

                            Answers answer = new Answers();
                            answer.AnswerSubject = strTag[0];

                            answer.RightAnswer = "true";
                            ansList.Add(answer);
                        }
                        else if (chk.Checked == false && string.IsNullOrEmpty(ht["AnswerState"].ToString()))
                        {
                            DataRow dr = dataSubjectAnswer.NewRow();
                            dr["AnswerSubject"] = strTag[0];
                            dr["RightAnswer"] = "false";
                            dataSubjectAnswer.Rows.Add(dr);

                            Answers answer = new Answers();
                            answer.AnswerSubject = strTag[0];

                            answer.RightAnswer = "false";
                            ansList.Add(answer);
                        }
                    }
                }
                ht["SubjectDataTable"] = dataSubjectAnswer;
                LVTitleCard.Items[TopicCardIndex].Tag = ht;
                // The second pass colours each option. A correct tick turns green. A missed right
                // option is ticked for the user and shown pink. A wrong tick is set to
                // Indeterminate and shown pink. The last two each add one to wrongCount.
                for (int i = scrollablePanel1.Controls.Count - 1; i >= 0; i--)
                {
                    Control ct = scrollablePanel1.Controls[i];

                    if (ct is GMCheckBox)
                    {
                        GMCheckBox chk = (GMCheckBox)ct;
                        string[] strTags = (string[])chk.Tag;
                        // The expected value is compared after ToLower, so "True" and "TRUE" also
                        // count as a right option.
                        string trueValue = strTags[1];

                        ThemeCheckBoxGreen myGreenTheme = new ThemeCheckBoxGreen();

                        myGreenTheme.TextFont = new Font(aw.KYJngMCOCJNSf8T7gH.Ushn1vyok(2254), 12F, FontStyle.Regular);
                        if ((chk.Checked == true && trueValue.ToLower().Equals("true")))
                            myGreenTheme.TextColor = Color.FromArgb(69, 154, 56);

                        // This check runs after the green one and sets Checked to true. The next
                        // check still skips the option, because it needs the expected value
                        // "false".
                        if ((chk.Checked == false) && trueValue.ToLower().Equals("true"))
                        {
                            chk.Checked = true;
                            myGreenTheme.TextColor = Color.FromArgb(247, 71, 135);
                            wrongCount++;
                        }

                        if ((chk.Checked == true && trueValue.ToLower().Equals("false")))
                        {
                            chk.CheckState = CheckState.Indeterminate;
                            myGreenTheme.TextColor = Color.FromArgb(247, 71, 135);
                            wrongCount++;
                        }


                        chk.SetNewTheme(myGreenTheme);
                    }
                }
                // Example: right options A and C, user ticks A and B. A turns green, B goes
                // Indeterminate, C is ticked and pink, wrongCount is 2, and the card gets "0".
                ht["AnswerState"] = wrongCount == 0 ? "1" : "0";
                Hashtable htsend = new Hashtable();
                htsend.Add("SubjectID", ((DataRow)ht["RecordInfo"])["Guid"].ToString());
                htsend.Add("SubjectAnswer", ansList);
                htsend.Add("AnswerTrue", wrongCount == 0 ? "1" : "0");
                SendProgess(htsend, ((DataRow)ht["RecordInfo"])["Guid"].ToString(), ClsType);
                // A fully correct answer moves on only when auto-next is ticked. A wrong one opens
                // the resolve panel and syncs its scroll bar only when auto-resolve is ticked.
                if (wrongCount == 0 && cbAutoNext.Checked)
                    NextTopic();
                else if (wrongCount != 0 && cbAutoResolve.Checked)
                {
                    this.splitContainerStandardEx1.SpliterPanelState = SpliterPanelState.Expanded;
                    SetScrollSubject(rtxtResolve, ResolveScrollBar);
                }
            }
        }

        /// <summary>
        /// Grades fill-in blanks against the string array in the button Tag. wrongCount counts wrong
        /// blanks, so zero means correct and maps to "1".
        /// </summary>
        private void btnFill_Click(object sender, EventArgs e)
        {
            if (LVTitleCard.SelectedItems.Count > 0)
            {
                GMButton btn = (GMButton)sender;

                btn.Enabled = false;
                string[] solution = (string[])btn.Tag;
                Hashtable ht = (Hashtable)LVTitleCard.Items[TopicCardIndex].Tag;

                List<string[]> strAnsList = null;
                // An earlier list stored on the card is reused and cleared in place rather than
                // replaced.
                if (ht["SubjectAnswer"] is List<string[]>)
                {
                    strAnsList = (List<string[]>)ht["SubjectAnswer"];
                    strAnsList.Clear();
                }
                else
                {
                    strAnsList = new List<string[]>();
                }
                int wrongCount = 0;
                for (int i = scrollablePanel1.Controls.Count - 1; i >= 0; i--)
                {
                    Control ct = scrollablePanel1.Controls[i];

                    if (ct is QQTextBoxEx)
                    {
                        QQTextBoxEx qqt = ct as QQTextBoxEx;

                        // Each blank's Tag is its placeholder "第N处填空". N is the 1-based index
                        // into the solution array.
                        int pos = Convert.ToInt32(qqt.Tag.ToString().Replace("第", "").Replace("处填空", ""));

                        // The match is exact and case-sensitive. Example: solution {"水","火"} and
                        // Tag "第2处填空" give pos 2, which is checked against "火". A blank still
                        // showing its placeholder compares that text and counts as wrong.
                        if (solution[pos - 1].Equals(qqt.Text))
                        {
                            qqt.ForeColor = Color.FromArgb(69, 154, 56);
                            // Each entry records the blank number, the typed text and a word
                            // marking it right or wrong.
                            strAnsList.Add(new[] { pos.ToString(), qqt.Text, "正确" });
                        }
                        else
                        {
                            qqt.ForeColor = Color.FromArgb(247, 71, 135);
                            strAnsList.Add(new[] { pos.ToString(), qqt.Text, "错误" });
                            wrongCount++;
                        }
                    }
                }
                Hashtable hs = new Hashtable();

                hs.Add("SubjectID", ((DataRow)ht["RecordInfo"])["Guid"].ToString());
                hs.Add("SubjectAnswer", strAnsList);
                hs.Add("AnswerTrue", (wrongCount == 0) ? "1" : "0");
                SendProgess(hs, ((DataRow)ht["RecordInfo"])["Guid"].ToString(), ClsType);
                // The card's state and answer list are written after the report is sent; both use
                // the same wrongCount.
                ht["AnswerState"] = wrongCount == 0 ? "1" : "0";
                ht["SubjectAnswer"] = strAnsList;
                LVTitleCard.Items[TopicCardIndex].Tag = ht;




                if (wrongCount == 0 && cbAutoNext.Checked)
                    NextTopic();
                else if (wrongCount != 0 && cbAutoResolve.Checked)
                {
                    this.splitContainerStandardEx1.SpliterPanelState = SpliterPanelState.Expanded;
                    SetScrollSubject(rtxtResolve, ResolveScrollBar);
                }
            }
        }

        #region === 文本框事件 ===
        /// <summary>
        /// Puts the placeholder back when a blank is left empty, so the blank's Tag text is also
        /// what gets graded.
        /// </summary>
        private void txtFill_Leave(object sender, EventArgs e)
        {
            QQTextBoxEx qqt = (QQTextBoxEx)sender;

            if (qqt.Text.Equals(""))
                qqt.Text = qqt.Tag.ToString();
        }
        /// <summary>
        /// Clears the placeholder on entry only if the text still equals it, so typed answers are
        /// kept.
        /// </summary>
        private void txtFill_Enter(object sender, EventArgs e)
        {
            QQTextBoxEx qqt = (QQTextBoxEx)sender;

            if (qqt.Text.Equals(qqt.Tag.ToString()))
                qqt.Text = "";
        }
        #endregion
    }
}
