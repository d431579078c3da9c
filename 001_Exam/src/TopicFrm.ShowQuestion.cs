/*
 * Rebuilds the question pane for the item selected in LVTitleCard, and reads and writes that
 * item's Hashtable Tag so that answered state and the drawn option order survive switching between
 * cards. ChangeData first stops any running comment thread. It then renders the numbered title
 * with its source, type and difficulty into txtLabSubject and the explanation into rtxtResolve,
 * and replaces image placeholders with downloaded pictures or links. Next it clears the answer
 * controls from scrollablePanel1 and builds new ones from the question's Judges value: read-only
 * and coloured to show an earlier result, or editable with click handlers attached. Finally it
 * measures the content to set the scroll bars, calls ResizeControl and starts a thread that loads
 * the card's comments.
 */
using Exam.App_Code;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Exam
{
    public partial class TopicFrm : Controls.MyDiyFrm
    {
        /// <summary>
        /// 加载题目信息方法
        /// 只在控件上做涂抹操作，用来防止进行题目加载时，出现控件复现的现象
        /// </summary>
        public void ChangeData()
        {
            #region 声明变量
            // Per-card state kept in the ListView item's Tag: "RecordInfo" holds the question row,
            // "SubjectDataTable" holds the user's answer table for choice questions, and
            // "SubjectAnswer" holds the option order or the saved answer. This method reads these
            // keys, updates them and stores the table back on the item, so reopening a card
            // restores its state.
            Hashtable tagTable;
            DataRow objSubject;
            string strShowTitle;
            string[] resolveImgUrls, titleImgUrls;
            // k is reused as the backward index in both the control-removal loop and the measuring
            // loops near the end.
            int titleTypeStart, titleTypeEnd, titleLineCount, resolveLineCount, k;
            string[] titleImgFiles;
            Image img;
            DataTable dt;
            System.Windows.Forms.Control tmpControl;
            List<string[]> answer;
            // Bottom edge of the lowest answer control, found near the end and used to size the
            // vertical scroll bar.
            int scrollHeight;
            List<string[]> subjectFillAnswer;
            List<string[]> savedJudgeAnswer;
            #endregion

            #region 题目加载操作
            // A comment load started by an earlier call may still be running. It is stopped here
            // so it cannot go on filling tvComment after the card changes; a new thread is started
            // at the end of this method.
            if (ThreadLoadComment != null)
            {
                ThreadLoadComment.Abort();//停止评论线程
            }

            //初始化题目长度
            imgHei = 0;
            //获取当前选中对象的状态数据
            tagTable = (Hashtable)LVTitleCard.SelectedItems[0].Tag;
            //以下是获取当前题目信息

            tvComment.Nodes.Clear();//清除评论
            // Every SelectedItems[0] access in this method assumes an item is selected; with none,
            // the indexer throws before anything is drawn. The selected index is kept in
            // TopicCardIndex for other members of the form.
            TopicCardIndex = LVTitleCard.SelectedItems[0].Index;
            //获取题目信息
            objSubject = (DataRow)tagTable["RecordInfo"];
            //设置滚动条可见
            ScrollBarSubject.Visible = true;
            //设置滚动条前置
            ScrollBarSubject.BringToFront();

            //用时加载题目数字编号，例如：1.添加为ShowTitle
            strShowTitle = ((LVTitleCard.SelectedItems[0].Index + 1)
                + ".(" + objSubject["SubjectFromWhere"].ToString().Replace("选择题", "选择")
                + objSubject["SubjectType"].ToString().Replace("选择题", "选择") + ")");

            //根据题目类型加载难易程度
            switch (objSubject["SubjectJudgement"].ToString())
            {
                // Only these seven SubjectJudgement values append a bracketed difficulty; any
                // other value leaves the title without one. Example: for the third card with
                // SubjectFromWhere "X", SubjectType "选择题" and SubjectJudgement "一般", the title
                // becomes "3.(X选择)    [一般]题", because "选择题" is shortened to "选择" and the number is
                // the item index plus one.
                case "小菜一碟":
                    strShowTitle += "    [小菜一碟]题";
                    break;
                case "初涉门槛":
                    strShowTitle += "    [初涉门槛]题";
                    break;
                case "轻车熟路":
                    strShowTitle += "    [轻车熟路]题";
                    break;
                case "披荆斩棘":
                    strShowTitle += "    [披荆斩棘]题";
                    break;
                case "炉火纯青":
                    strShowTitle += "    [炉火纯青]题";
                    break;
                case "次要":
                    strShowTitle += "    [次要]题";
                    break;
                case "一般":
                    strShowTitle += "    [一般]题";
                    break;
            }
            //加载题目完成

            //输出解析
            rtxtResolve.Clear();

            // The raw text is kept because the displayed text goes through ReplaceImgTag, while
            // GetWebImgs reads the picture URLs from the unconverted string. SelectionLength 3
            // further down bolds exactly the three characters of the "解析:" prefix.
            string strResolve = objSubject["Resolve"].ToString();

            //设置解析
            rtxtResolve.Text = "解析:" + PublicFunction.ReplaceImgTag(strResolve);
            //设置自动换行
            rtxtResolve.WordWrap = true;
            //设置起点
            rtxtResolve.SelectionStart = 0;
            //选中“解析:”三个字
            rtxtResolve.SelectionLength = 3;
            //设置特性
            rtxtResolve.SelectionFont = new System.Drawing.Font("微软雅黑", 11, System.Drawing.FontStyle.Bold);
            //获取当前解析的图片URL
            resolveImgUrls = PublicFunction.GetWebImgs(strResolve);

            //for循环
            for (int i = 0; i < resolveImgUrls.Length; i++)
            {
                // Finds the i+1-th placeholder, made of strImageSet and a 1-based number in square
                // brackets, in the displayed explanation; the link is inserted at that position.
                // Placeholders are matched by number, so the URL order from GetWebImgs must follow
                // their numbering.
                int placeholderIndex = rtxtResolve.Text.IndexOf("[" + strImageSet + (i + 1) + "]");
                resolveImgUrls[i] = "此处有图,点击查看 http" + resolveImgUrls[i].Replace("http", "") + "]";
                rtxtResolve.InsertLink("查看解析图片", resolveImgUrls[i], placeholderIndex);

            }
            // Title image URLs are read from strShowTitle, which was composed above from the row's
            // source, type and difficulty fields together with the card number.
            titleImgUrls = PublicFunction.GetWebImgs(strShowTitle);

            //用时添加题干，像1.这样的编号
            txtLabSubject.Text = PublicFunction.ReplaceImgTag(strShowTitle);

            //设置自动换行
            txtLabSubject.WordWrap = true;

            // Colours red the span from the last "(" to the last ")", which is the bracketed
            // source and type added above. Example: in "3.(X选择)    [一般]题" the "(" is at 2 and the
            // ")" at 6, so 6 - 2 + 1 = 5 characters, "(X选择)", are selected. Another parenthesis
            // later in the displayed text would move this span.
            titleTypeStart = txtLabSubject.Text.LastIndexOf("(");
            titleTypeEnd = txtLabSubject.Text.LastIndexOf(")");
            txtLabSubject.SelectionStart = titleTypeStart;
            txtLabSubject.SelectionLength = titleTypeEnd - titleTypeStart + 1;
            txtLabSubject.SelectionColor = System.Drawing.Color.Red;

            // Line spacing is changed only for titles without pictures; titles with pictures keep
            // the box's spacing.
            if (titleImgUrls.Length < 1)
            {
                PublicFunction.SetLineSpace(txtLabSubject, 500);
            }

            //行数
            titleLineCount = txtLabSubject.GetLineFromCharIndex(txtLabSubject.Text.Length) + 1;
            // Line counts come from the line holding the last character, so wrapped lines count
            // too. The title count is taken before pictures are inserted, and their heights are
            // added separately through imgHei. More than 17 explanation lines shows
            // ResolveScrollBar; 17 or fewer hides it, which also resets it from the previous card.
            resolveLineCount = rtxtResolve.GetLineFromCharIndex(rtxtResolve.Text.Length) + 1;
            if (resolveLineCount > 17)
            {
                ResolveScrollBar.Visible = true;
            }
            else
            {
                ResolveScrollBar.Visible = false;
            }

            //计算题干URL
            titleImgFiles = wc.GetImages(titleImgUrls);

            // A null result from GetImages is treated as a network timeout. Only a message is
            // shown, and everything after it is skipped: answer controls, scroll sizing and
            // comment loading. The previous card's answer controls therefore stay in the panel.
            if (titleImgFiles == null)
            {
                System.Windows.Forms.MessageBox.Show("请求超时,请检查您的网络连接状况");
            }
            else
            {

                //for循环，循环添加题干图片
                for (int i = 0; i < titleImgFiles.Length; i++)
                {
                    //load图
                    img = Image.FromFile(titleImgFiles[i]);
                    // Insert the picture at its placeholder, which is selected first so that the
                    // picture takes its place (a rewritten Rtf would lose Chinese text under Mono).
                    //删除题干图片标志
                    txtLabSubject.Select(txtLabSubject.Text.IndexOf("[" + strImageSet + (i + 1) + "]"), ("[" + strImageSet + (i + 1) + "]").Length);
                    // The insert position is looked up again, at the same placeholder that Select
                    // just marked. The placeholder number is the array index plus one, so the
                    // downloaded files must come in placeholder order.
                    RTB_InsertImg.InsertImage(txtLabSubject, img, txtLabSubject.Text.IndexOf("[" + strImageSet + (i + 1) + "]"));
                    // imgHei sums the pixel heights of all title pictures for the title height
                    // below. It was reset to 0 at the top of the method so heights do not carry
                    // over from the previous card.
                    imgHei += img.Size.Height;//动态获取图的高度
                    img.Dispose();// 图已写入题干，释放它和它锁住的文件
                }

                //此处用行数乘以一个数决定标题位置
                txtLabSubject.Height = (titleLineCount + 1) * 40 + imgHei;
                //系统文本框自适应标题滚动条
                SetScrollSubject(rtxtResolve, ResolveScrollBar);
                // The title height was set just above as (lines + 1) * 40 plus the picture
                // heights; for example, 3 lines and one 120-pixel picture give (3 + 1) * 40 + 120
                // = 280. Every answer control below is positioned from txtLabSubject.Height, so it
                // has to be set before they are created.
                SetScrollSubject(txtLabSubject, ScrollBarSubject);

                //加载题目信息结束
                ///////////////////////////////////////////

                //开始加载答题信息
                dt = null; //后面调用子解析扫描时会因值为null报错，故这里置为null
                // Only the three choice types have an option table, deserialized from the JSON in
                // JudgeSelect. For every other type dt stays null, and the branches for those
                // types do not read it.
                switch (objSubject["Judges"].ToString())
                {
                    case "单选":
                        dt = Newtonsoft.Json.JsonConvert.DeserializeObject<DataTable>(objSubject["JudgeSelect"].ToString());
                        break;
                    case "多选":
                        dt = Newtonsoft.Json.JsonConvert.DeserializeObject<DataTable>(objSubject["JudgeSelect"].ToString());
                        break;
                    case "不定向项":
                        dt = Newtonsoft.Json.JsonConvert.DeserializeObject<DataTable>(objSubject["JudgeSelect"].ToString());
                        break;
                }

                //如果选项表不为空，同时data值没有加载过，进行设定
                if (dt != null)
                {
                    // The first time a choice card is shown, SubjectDataTable gets dt.Clone(),
                    // which copies the columns but no rows. The branches below treat a table with
                    // rows as an answered question, so this empty copy marks the card as not yet
                    // answered.
                    if (!(tagTable["SubjectDataTable"] is DataTable))
                    {
                        tagTable["SubjectDataTable"] = dt.Clone();
                    }
                }

                // Runs backwards because removing a control shifts the indices of those after it,
                // and a forward loop would skip some. Only answer-area control types are removed,
                // so other children of scrollablePanel1 stay. Label is in the list, so the
                // measuring label added at the end of the previous call is removed too.
                for (k = scrollablePanel1.Controls.Count - 1; k >= 0; k--)//删除之前加载到主面板中的控件
                {
                    //防止和按钮相同时出乱子
                    tmpControl = scrollablePanel1.Controls[k];
                    if (tmpControl is Gdu.WinFormUI.GMCheckBox || tmpControl is Gdu.WinFormUI.GMRadioButton || tmpControl is Gdu.WinFormUI.GMButton ||
                        tmpControl is Paway.Windows.Forms.QQTextBoxEx || tmpControl is PictureBox ||
                        tmpControl is LinkLabel || tmpControl is System.Windows.Forms.Label)
                    {
                        scrollablePanel1.Controls.Remove(tmpControl);
                    }

                }

                switch (objSubject["Judges"].ToString())
                {
                    // Single-choice options are drawn as GMCheckBox controls, not radio buttons,
                    // and are checked through btnValidateUncertain_Click.
                    case "单选":
                        //加载题目

                        //确定此题是否已经被抽取过答案
                        if (tagTable["SubjectAnswer"] is List<string[]>)
                        {
                            // Reusing the stored list keeps the option order drawn at random the
                            // first time; otherwise GetRandomTopicAnswer builds a new order from
                            // dt. Each entry is a string[] whose element 0 is the option text used
                            // below.
                            answer = (List<string[]>)tagTable["SubjectAnswer"];
                        }
                        else
                        {
                            answer = PublicFunction.GetRandomTopicAnswer(dt);
                        }

                        //加载验证按钮
                        Gdu.WinFormUI.GMButton btnValidateUncertain = new Gdu.WinFormUI.GMButton();


                        //如果选项已经回答就显示之前答题结果，并显示出正确答案及解析

                        if (tagTable["SubjectDataTable"] is DataTable && (tagTable["SubjectDataTable"] as DataTable).Rows.Count > 0)
                        {
                            // An answered card gets a disabled button. dt is switched to the
                            // user's saved table here, so GetUserSubjectState compares each option
                            // against the earlier answers.
                            btnValidateUncertain.Enabled = false;

                            dt = (tagTable["SubjectDataTable"] as DataTable);
                            //选项
                            for (int i = 0; i < answer.Count; i++)
                            {
                                // The state picks the look: 0 is unchecked and dark gray, 1 is
                                // checked and green, 2 is indeterminate and pink, 3 is checked and
                                // pink, using the RGB values below. Any other value leaves the
                                // theme's default text colour.
                                int intUserSubjectState = PublicFunction.GetUserSubjectState(answer[i], dt);
                                Gdu.WinFormUI.GMCheckBox cbJudge = new Gdu.WinFormUI.GMCheckBox();
                                cbJudge.AutoSize = true;
                                Gdu.WinFormUI.GMCheckBoxThemeBase gmCBGT = new Gdu.WinFormUI.ThemeCheckBoxGreen();
                                gmCBGT.TextFont = new System.Drawing.Font("微软雅黑", 12, System.Drawing.FontStyle.Regular);

                                switch (intUserSubjectState)
                                {
                                    case 0:
                                        //>>用户和正确答案都没选此项
                                        gmCBGT.TextColor = System.Drawing.Color.FromArgb(56, 56, 56);
                                        break;
                                    case 1:
                                        //>>用户选择但正确答案没选此项
                                        cbJudge.Checked = true;
                                        gmCBGT.TextColor = System.Drawing.Color.FromArgb(69, 154, 56);
                                        break;
                                    case 2:
                                        //>>正确答案选了但用户没选此项
                                        cbJudge.CheckState = System.Windows.Forms.CheckState.Indeterminate;
                                        gmCBGT.TextColor = System.Drawing.Color.FromArgb(247, 71, 135);
                                        break;
                                    case 3:
                                        //>>正确答案选了用户也做了相同选择但系统由于更新原因，用户上次答题与正确答案的选项在题库里面不能对应
                                        cbJudge.Checked = true;
                                        gmCBGT.TextColor = System.Drawing.Color.FromArgb(247, 71, 135);
                                        break;
                                }

                                cbJudge.SetNewTheme(gmCBGT);

                                cbJudge.Tag = answer[i];//将选项加载到Tag
                                // Options are stacked 38 pixels apart, starting one step below the
                                // title. Example: with a 160-pixel title, option A is at y 198, B
                                // at 236, C at 274 and D at 312.
                                cbJudge.Location = new System.Drawing.Point(txtLabSubject.Location.X + 10,
                                    txtLabSubject.Height + (i + 1) * 38);//将CheckBox放到Subject的下方
                                // charStr is indexed by the option position, so it needs at least
                                // as many entries as there are options.
                                cbJudge.Text = PublicFunction.charStr[i] + ".";//输出A、B、C、D

                                string[] optionImgUrls = PublicFunction.GetWebImgs(answer[i][0]);
                                // An option containing a picture shows only its letter and gets
                                // the first downloaded file through ShowLinkLableImage. If the
                                // download returns null, the option stays as the bare letter.
                                if (optionImgUrls.Length > 0)//将图片链接下载到本地并返回其路径
                                {
                                    string[] optionImgFiles = wc.GetImages(optionImgUrls);
                                    cbJudge.Text = PublicFunction.charStr[i] + ".";//输出A、B、C、D
                                    if (optionImgFiles != null) ShowLinkLableImage(i, optionImgFiles[0], cbJudge);
                                }
                                else
                                {
                                    //如果题库里的选项以“.”开头，去除该符号
                                    if (answer[i][0].Substring(0, 1).Equals("."))
                                        answer[i][0] = answer[i][0].Substring(1);
                                    // One leading "." is removed from text options. The change is
                                    // made in the answer list itself, which is stored back into
                                    // the card's Tag, so later loads see the shortened text. Texts
                                    // longer than 40 characters also get a tooltip with the full
                                    // text.
                                    if (answer[i][0].Length > 40)
                                        PublicFunction.SetToolTip(cbJudge, answer[i][0]);
                                    cbJudge.Text += answer[i][0];
                                }

                                ///添加控件
                                scrollablePanel1.Controls.Add(cbJudge);
                            }
                        }
                        else
                        {
                            //选项
                            for (int i = 0; i < answer.Count; i++)
                            {
                                // Unanswered options all use the dark gray colour and stay
                                // editable, and the validate button stays enabled.
                                Gdu.WinFormUI.GMCheckBox cbJudge = new Gdu.WinFormUI.GMCheckBox();
                                cbJudge.AutoSize = true;
                                Gdu.WinFormUI.GMCheckBoxThemeBase gmCBGT = new Gdu.WinFormUI.ThemeCheckBoxGreen();
                                gmCBGT.TextFont = new System.Drawing.Font("微软雅黑", 12, System.Drawing.FontStyle.Regular);
                                gmCBGT.TextColor = System.Drawing.Color.FromArgb(56, 56, 56);
                                cbJudge.SetNewTheme(gmCBGT);
                                cbJudge.Tag = answer[i];//将选项加载到Tag
                                cbJudge.Location = new System.Drawing.Point(txtLabSubject.Location.X + 10,
                                    txtLabSubject.Height + (i + 1) * 38);//将CheckBox放到Subject的下方
                                cbJudge.Text = PublicFunction.charStr[i] + ".";//输出A、B、C、D

                                string[] optionImgUrls = PublicFunction.GetWebImgs(answer[i][0]);
                                if (optionImgUrls.Length > 0)//将图片链接下载到本地并返回其路径
                                {
                                    string[] optionImgFiles = wc.GetImages(optionImgUrls);
                                    cbJudge.Text = PublicFunction.charStr[i] + ".";//输出A、B、C、D
                                    if (optionImgFiles != null) ShowLinkLableImage(i, optionImgFiles[0], cbJudge);
                                }
                                else
                                {
                                    //如果题库里的选项以“.”开头，去除该符号
                                    if (answer[i][0].Substring(0, 1).Equals("."))
                                        answer[i][0] = answer[i][0].Substring(1);
                                    if (answer[i][0].Length > 40)
                                        PublicFunction.SetToolTip(cbJudge, answer[i][0]);
                                    cbJudge.Text += answer[i][0];
                                }


                                ///添加控件
                                scrollablePanel1.Controls.Add(cbJudge);
                            }
                        }

                        //验证按钮
                        btnValidateUncertain.Text = "验证答案";
                        // The button sits one 38-pixel step below the last option: with 4 options
                        // and a 160-pixel title it lands at 160 + (4 + 1) * 38 = 350.
                        btnValidateUncertain.AutoSize = true;
                        btnValidateUncertain.Size = new System.Drawing.Size(50, 50);
                        btnValidateUncertain.Location = new System.Drawing.Point(txtLabSubject.Location.X + 10,
                            txtLabSubject.Height + (answer.Count + 1) * 38);//将Button放到Subject的下方
                        btnValidateUncertain.Click += new System.EventHandler(btnValidateUncertain_Click);
                        scrollablePanel1.Controls.Add(btnValidateUncertain);

                        //将答案添加到Tag任务列表里
                        tagTable["SubjectAnswer"] = answer;

                        // The list is written back even when it was already stored, so the option
                        // order and any shortened text persist on the item.
                        LVTitleCard.SelectedItems[0].Tag = tagTable;
                        break;

                    // Multiple choice goes through the same steps as single choice; the difference
                    // is the button's handler, btnValidate_Click.
                    case "多选":
                        //加载题目

                        //确定此题是否已经被抽取过答案
                        if (tagTable["SubjectAnswer"] is List<string[]>)
                        {
                            answer = (List<string[]>)tagTable["SubjectAnswer"];
                        }
                        else
                        {
                            answer = PublicFunction.GetRandomTopicAnswer(dt);
                        }

                        //加载验证按钮
                        Gdu.WinFormUI.GMButton btnValidate = new Gdu.WinFormUI.GMButton();


                        //如果已经回答了，就只显示之前答题结果
                        if (tagTable["SubjectDataTable"] is DataTable && (tagTable["SubjectDataTable"] as DataTable).Rows.Count > 0)
                        {
                            // As with single choice, a disabled button and the saved table mark an
                            // answered card. The text colour starts dark gray before the state
                            // switch may change it.
                            btnValidate.Enabled = false;

                            dt = (tagTable["SubjectDataTable"] as DataTable);
                            //选项
                            for (int i = 0; i < answer.Count; i++)
                            {
                                int intUserSubjectState = PublicFunction.GetUserSubjectState(answer[i], dt);

                                Gdu.WinFormUI.GMCheckBox cbJudge = new Gdu.WinFormUI.GMCheckBox();
                                cbJudge.AutoSize = true;
                                Gdu.WinFormUI.GMCheckBoxThemeBase gmCBGT = new Gdu.WinFormUI.ThemeCheckBoxGreen();
                                gmCBGT.TextFont = new System.Drawing.Font("微软雅黑", 12, System.Drawing.FontStyle.Regular);
                                gmCBGT.TextColor = System.Drawing.Color.FromArgb(56, 56, 56);

                                switch (intUserSubjectState)
                                {
                                    case 0:
                                        //>>用户和正确答案都没选此项
                                        gmCBGT.TextColor = System.Drawing.Color.FromArgb(56, 56, 56);
                                        break;
                                    case 1:
                                        //>>用户选择但正确答案没选此项
                                        cbJudge.Checked = true;
                                        gmCBGT.TextColor = System.Drawing.Color.FromArgb(69, 154, 56);
                                        break;
                                    case 2:
                                        //>>正确答案选了但用户没选此项
                                        cbJudge.CheckState = System.Windows.Forms.CheckState.Indeterminate;
                                        gmCBGT.TextColor = System.Drawing.Color.FromArgb(247, 71, 135);
                                        break;
                                    case 3:
                                        //>>正确答案选了用户也做了相同选择但系统由于更新原因，用户上次答题与正确答案的选项在题库里面不能对应
                                        cbJudge.Checked = true;
                                        gmCBGT.TextColor = System.Drawing.Color.FromArgb(247, 71, 135);
                                        break;
                                }

                                cbJudge.SetNewTheme(gmCBGT);

                                cbJudge.Tag = answer[i];//将选项加载到Tag
                                cbJudge.Location = new System.Drawing.Point(txtLabSubject.Location.X + 10,
                                    txtLabSubject.Height + (i + 1) * 38);//将CheckBox放到Subject的下方
                                cbJudge.Text = PublicFunction.charStr[i] + ".";//输出A、B、C、D

                                string[] optionImgUrls = PublicFunction.GetWebImgs(answer[i][0]);
                                if (optionImgUrls.Length > 0)//将图片链接下载到本地并返回其路径
                                {
                                    string[] optionImgFiles = wc.GetImages(optionImgUrls);
                                    cbJudge.Text = PublicFunction.charStr[i] + ".";//输出A、B、C、D
                                    if (optionImgFiles != null) ShowLinkLableImage(i, optionImgFiles[0], cbJudge);
                                }
                                else
                                {
                                    //如果题库里的选项以“.”开头，去除该符号
                                    if (answer[i][0].Substring(0, 1).Equals("."))
                                        answer[i][0] = answer[i][0].Substring(1);
                                    if (answer[i][0].Length > 40)
                                        PublicFunction.SetToolTip(cbJudge, answer[i][0]);
                                    cbJudge.Text += answer[i][0];
                                }
                                ///添加控件
                                scrollablePanel1.Controls.Add(cbJudge);
                            }
                        }
                        else
                        {
                            //选项
                            for (int i = 0; i < answer.Count; i++)
                            {
                                // In this unanswered branch, an option with a picture keeps the
                                // letter text set a few lines up.
                                Gdu.WinFormUI.GMCheckBox cbJudge = new Gdu.WinFormUI.GMCheckBox();
                                cbJudge.AutoSize = true;
                                Gdu.WinFormUI.GMCheckBoxThemeBase gmCBGT = new Gdu.WinFormUI.ThemeCheckBoxGreen();
                                gmCBGT.TextFont = new System.Drawing.Font("微软雅黑", 12, System.Drawing.FontStyle.Regular);
                                gmCBGT.TextColor = System.Drawing.Color.FromArgb(56, 56, 56);
                                cbJudge.SetNewTheme(gmCBGT);
                                cbJudge.Tag = answer[i];//将选项加载到Tag
                                cbJudge.Location = new System.Drawing.Point(txtLabSubject.Location.X + 10,
                                    txtLabSubject.Height + (i + 1) * 38);//将CheckBox放到Subject的下方
                                cbJudge.Text = PublicFunction.charStr[i] + ".";//输出A、B、C、D

                                string[] optionImgUrls = PublicFunction.GetWebImgs(answer[i][0]);
                                if (optionImgUrls.Length > 0)//将图片链接下载到本地并返回其路径
                                {
                                    string[] optionImgFiles = wc.GetImages(optionImgUrls);
                                    if (optionImgFiles != null) ShowLinkLableImage(i, optionImgFiles[0], cbJudge);
                                }
                                else
                                {
                                    //如果题库里的选项以“.”开头，去除该符号
                                    if (answer[i][0].Substring(0, 1).Equals("."))
                                        answer[i][0] = answer[i][0].Substring(1);
                                    if (answer[i][0].Length > 40)
                                        PublicFunction.SetToolTip(cbJudge, answer[i][0]);
                                    cbJudge.Text += answer[i][0];
                                }

                                ///添加控件
                                scrollablePanel1.Controls.Add(cbJudge);
                            }
                        }

                        //验证按钮
                        btnValidate.Text = "验证答案";
                        btnValidate.AutoSize = true;
                        btnValidate.Size = new System.Drawing.Size(50, 50);
                        btnValidate.Location = new System.Drawing.Point(txtLabSubject.Location.X + 10,
                            txtLabSubject.Height + (answer.Count + 1) * 38);//将Button放到Subject的下方
                        // Wired to btnValidate_Click, whereas the single-choice button uses
                        // btnValidateUncertain_Click.
                        btnValidate.Click += new System.EventHandler(btnValidate_Click);
                        scrollablePanel1.Controls.Add(btnValidate);

                        //将答案添加到Tag任务列表里
                        tagTable["SubjectAnswer"] = answer;
                        LVTitleCard.SelectedItems[0].Tag = tagTable;
                        break;

                    // Options of this type are GMRadioButton controls and there is no validate
                    // button; in the unanswered branch each click goes straight to
                    // rbValidate_Click. The loop count comes from dt.Rows.Count, the JSON option
                    // table, not from answer.Count.
                    case "不定向项":
                        //加载题目

                        //确定此题是否已经被抽取过答案
                        if (tagTable["SubjectAnswer"] is List<string[]>)
                        {
                            answer = (List<string[]>)tagTable["SubjectAnswer"];
                        }
                        else
                        {
                            answer = PublicFunction.GetRandomTopicAnswer(dt);
                        }

                        //如果已经回答了，就只显示之前答题结果
                        if (tagTable["SubjectDataTable"] is DataTable && (tagTable["SubjectDataTable"] as DataTable).Rows.Count > 0)
                        {
                            // The saved table is kept in its own variable, so dt still holds the
                            // option table that bounds the loop.
                            DataTable userTable = (tagTable["SubjectDataTable"] as DataTable);
                            //选项
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                int intUserSubjectState = PublicFunction.GetUserSubjectState(answer[i], userTable);

                                Gdu.WinFormUI.GMRadioButton rbJudge = new Gdu.WinFormUI.GMRadioButton();
                                rbJudge.AutoSize = true;
                                Gdu.WinFormUI.GMRadioButtonThemeBase radioTheme = new Gdu.WinFormUI.GMRadioButtonThemeBase();
                                radioTheme.TextFont = new System.Drawing.Font("微软雅黑", 12, System.Drawing.FontStyle.Regular);
                                // The check and colour mapping differs from the checkbox branches:
                                // states 1 and 2 both check the button, 1 in green and 2 in pink,
                                // and state 3 is green without a check.
                                switch (intUserSubjectState)
                                {
                                    case 0:
                                        //>>用户和正确答案都没选此项
                                        radioTheme.TextColor = System.Drawing.Color.FromArgb(56, 56, 56);
                                        break;
                                    case 1:
                                        //>>用户选择但正确答案没选此项
                                        rbJudge.Checked = true;
                                        radioTheme.TextColor = System.Drawing.Color.FromArgb(69, 154, 56);
                                        break;
                                    case 2:
                                        //>>正确答案选了但用户没选此项
                                        rbJudge.Checked = true;
                                        radioTheme.TextColor = System.Drawing.Color.FromArgb(247, 71, 135);
                                        break;
                                    case 3:
                                        //>>正确答案选了用户也做了相同选择但系统由于更新原因，用户上次答题与正确答案的选项在题库里面不能对应
                                        radioTheme.TextColor = System.Drawing.Color.FromArgb(69, 154, 56);
                                        break;
                                }

                                rbJudge.SetNewTheme(radioTheme);

                                rbJudge.Tag = answer[i];//将选项加载到Tag
                                rbJudge.Location = new System.Drawing.Point(txtLabSubject.Location.X + 10,
                                    txtLabSubject.Height + (i + 1) * 38);//将RadioButton放到Subject的下方
                                rbJudge.Text = PublicFunction.charStr[i] + ".";//输出A、B、C、D

                                string[] optionImgUrls = PublicFunction.GetWebImgs(answer[i][0]);
                                if (optionImgUrls.Length > 0)//将图片链接下载到本地并返回其路径
                                {
                                    string[] optionImgFiles = wc.GetImages(optionImgUrls);
                                    if (optionImgFiles != null) ShowLinkLableImage(i, optionImgFiles[0], rbJudge);
                                }
                                else
                                {
                                    //如果题库里的选项以“.”开头，去除该符号
                                    if (answer[i][0].Substring(0, 1).Equals("."))
                                        answer[i][0] = answer[i][0].Substring(1);
                                    if (answer[i][0].Length > 40)
                                        PublicFunction.SetToolTip(rbJudge, answer[i][0]);
                                    rbJudge.Text += answer[i][0];
                                }

                                ///添加控件
                                scrollablePanel1.Controls.Add(rbJudge);
                            }
                        }
                        else
                        {
                            //选项
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                Gdu.WinFormUI.GMRadioButton rbJudge = new Gdu.WinFormUI.GMRadioButton();
                                rbJudge.AutoSize = true;
                                Gdu.WinFormUI.GMRadioButtonThemeBase radioTheme = new Gdu.WinFormUI.GMRadioButtonThemeBase();
                                radioTheme.TextFont = new System.Drawing.Font("微软雅黑", 12, System.Drawing.FontStyle.Regular);
                                radioTheme.TextColor = System.Drawing.Color.FromArgb(56, 56, 56);
                                rbJudge.SetNewTheme(radioTheme);
                                rbJudge.Tag = answer[i];//将选项加载到Tag
                                rbJudge.Location = new System.Drawing.Point(txtLabSubject.Location.X + 10,
                                    txtLabSubject.Height + (i + 1) * 38);//将RadioButton放到Subject的下方
                                rbJudge.Text = PublicFunction.charStr[i] + ".";//输出A、B、C、D

                                string[] optionImgUrls = PublicFunction.GetWebImgs(answer[i][0]);
                                if (optionImgUrls.Length > 0)//将图片链接下载到本地并返回其路径
                                {
                                    string[] optionImgFiles = wc.GetImages(optionImgUrls);
                                    rbJudge.Text = PublicFunction.charStr[i] + ".";//输出A、B、C、D
                                    // A null result from GetImages makes optionImgFiles[0] throw
                                    // inside this try. The catch turns any exception from this
                                    // call into a message box, and the option keeps only its
                                    // letter.
                                    try
                                    {
                                        ShowLinkLableImage(i, optionImgFiles[0], rbJudge);
                                    }
                                    catch (Exception) { System.Windows.Forms.MessageBox.Show("客户端出问题啦求各位解救（下载图片超时）"); }
                                }
                                else
                                {
                                    //如果题库里的选项以“.”开头，去除该符号
                                    if (answer[i][0].Substring(0, 1).Equals("."))
                                        answer[i][0] = answer[i][0].Substring(1);
                                    if (answer[i][0].Length > 40)
                                        PublicFunction.SetToolTip(rbJudge, answer[i][0]);


                                    rbJudge.Text += answer[i][0];
                                }
                                ///添加控件
                                scrollablePanel1.Controls.Add(rbJudge);
                                // The click handler is attached only in this unanswered branch, so
                                // options on an answered card do not react to clicks.
                                rbJudge.Click += new EventHandler(rbValidate_Click);
                            }
                        }

                        //将答案添加到Tag任务列表里
                        tagTable["SubjectAnswer"] = answer;
                        LVTitleCard.SelectedItems[0].Tag = tagTable;
                        break;
                    // Blanks are counted by splitting the correct answer on the "【||】" separator
                    // and dropping empty parts. Example: "a【||】b【||】" gives 2 parts, so 2 input
                    // boxes are made.
                    case "填空":
                        //拆分填空答案
                        string[] strFillAnswer = objSubject["SubjectAnswer"].ToString().Split(new string[] { "【||】" }, StringSplitOptions.RemoveEmptyEntries);

                        //加载验证按钮
                        Gdu.WinFormUI.GMButton btnFill = new Gdu.WinFormUI.GMButton();

                        //如果已经回答了，就只显示之前答题结果并不能修改
                        if (tagTable["SubjectAnswer"] is List<string[]>)
                        {
                            // For fill-in questions, a stored List<string[]> means the card was
                            // answered. GetFullAnswer fetches the saved entry for blank i+1:
                            // element 1 is shown as the text, and element 2 equal to "正确" picks
                            // green while anything else picks pink.
                            btnFill.Enabled = false;
                            subjectFillAnswer = (List<string[]>)tagTable["SubjectAnswer"];

                            //设置TXT数组
                            for (int i = 0; i < strFillAnswer.Length; i++)
                            {
                                string[] savedBlank = PublicFunction.GetFullAnswer(i + 1, subjectFillAnswer);
                                Paway.Windows.Forms.QQTextBoxEx txtFill = new Paway.Windows.Forms.QQTextBoxEx();
                                txtFill.Text = savedBlank[1];
                                if (savedBlank[2].Equals("正确"))
                                    txtFill.ForeColor = System.Drawing.Color.FromArgb(69, 154, 56);
                                else
                                    txtFill.ForeColor = System.Drawing.Color.FromArgb(247, 71, 135);
                                txtFill.Tag = "第" + (i + 1) + "处填空";//将选项加载到Tag
                                txtFill.BackColor = System.Drawing.Color.FromArgb(243, 249, 252);//输入框背景色为主页默认色调
                                txtFill.Location = new System.Drawing.Point(txtLabSubject.Location.X + 10,
                                    txtLabSubject.Height + (i + 1) * 38);//将输入框放到Subject的下方
                                scrollablePanel1.Controls.Add(txtFill);
                                txtFill.Enter += new EventHandler(txtFill_Enter);
                                txtFill.Leave += new EventHandler(txtFill_Leave);
                            }

                        }
                        else
                        {
                            //设置TXT数组
                            for (int i = 0; i < strFillAnswer.Length; i++)
                            {
                                Paway.Windows.Forms.QQTextBoxEx txtFill = new Paway.Windows.Forms.QQTextBoxEx();
                                // An unanswered box starts with gray text equal to its Tag,
                                // "第n处填空". Both branches attach the same Enter and Leave handlers.
                                txtFill.Text = "第" + (i + 1) + "处填空";
                                txtFill.Tag = "第" + (i + 1) + "处填空";//将选项加载到Tag
                                txtFill.BackColor = System.Drawing.Color.FromArgb(243, 249, 252);
                                txtFill.ForeColor = System.Drawing.Color.FromArgb(122, 122, 122);//字体色为灰色

                                txtFill.Location = new System.Drawing.Point(txtLabSubject.Location.X + 10,
                                    txtLabSubject.Height + (i + 1) * 38);//将输入框放到Subject的下方
                                scrollablePanel1.Controls.Add(txtFill);
                                txtFill.Enter += new EventHandler(txtFill_Enter);
                                txtFill.Leave += new EventHandler(txtFill_Leave);

                            }
                        }

                        //自动修改位置
                        btnFill.Tag = strFillAnswer;
                        btnFill.Text = "验证答案";
                        btnFill.AutoSize = true;
                        btnFill.Size = new System.Drawing.Size(50, 50);

                        btnFill.Location = new System.Drawing.Point(txtLabSubject.Location.X + 10,
                                   scrollablePanel1.Height - (btnFill.Height + 5));//将Button放到下方
                        btnFill.Click += new System.EventHandler(btnFill_Click);
                        scrollablePanel1.Controls.Add(btnFill);//填空完毕
                        break;
                    // Drawing questions get one multiline box with a button to its right. The
                    // box's Y adds its own 120-pixel height plus 5 to the title height, so with a
                    // 160-pixel title it sits at 285.
                    case "画图题":

                        Paway.Windows.Forms.QQTextBoxEx draw = new Paway.Windows.Forms.QQTextBoxEx();
                        // Here a saved answer is a plain string, not a list, and only a non-empty
                        // string is restored into the box.
                        if (tagTable["SubjectAnswer"] is string && !string.IsNullOrEmpty(tagTable["SubjectAnswer"].ToString()))
                        {
                            draw.Text = tagTable["SubjectAnswer"].ToString();
                        }
                        draw.Multiline = true;
                        draw.Size = new System.Drawing.Size(350, 120);
                        draw.Location = new System.Drawing.Point(txtLabSubject.Location.X + 10,
                            txtLabSubject.Height + draw.Height + 5);
                        scrollablePanel1.Controls.Add(draw);

                        Gdu.WinFormUI.GMButton analysis = new Gdu.WinFormUI.GMButton();
                        // Convert.ToString turns a missing key (null) into an empty string, so the
                        // button stays enabled unless a non-empty answer is stored.
                        if (!Convert.ToString(tagTable["SubjectAnswer"]).Equals(""))
                        {
                            analysis.Enabled = false;
                        }
                        analysis.Text = "验证答案";
                        analysis.Tag = "画图题";
                        analysis.AutoSize = true;
                        analysis.Size = new System.Drawing.Size(50, 50);
                        // Bottom-aligns the button against the box's right edge: X is the box X
                        // plus 350, and Y is the box Y plus 119 minus the button height. A
                        // 50-pixel button beside a box at 285 is therefore placed at 354.
                        analysis.Location = new System.Drawing.Point(
                            ((draw.Location.X + draw.Width)),
                            (
                            (draw.Location.Y + (draw.Height - 1) - analysis.Height))
                            );//放到Subject下方和右侧
                        analysis.Click += new System.EventHandler(btnAnalysis_Click);
                        scrollablePanel1.Controls.Add(analysis);
                        break;
                    // Essay questions use the same layout and restore rule as drawing questions;
                    // only the Tag and the handler, btnAnswer_Click, differ.
                    case "问答":
                        Paway.Windows.Forms.QQTextBoxEx essayBox = new Paway.Windows.Forms.QQTextBoxEx();
                        if (tagTable["SubjectAnswer"] is string && !string.IsNullOrEmpty(tagTable["SubjectAnswer"].ToString()))
                        {
                            essayBox.Text = tagTable["SubjectAnswer"].ToString();
                        }
                        essayBox.Multiline = true;
                        essayBox.Size = new System.Drawing.Size(350, 120);
                        essayBox.Location = new System.Drawing.Point(txtLabSubject.Location.X + 10,
                            txtLabSubject.Height + essayBox.Height + 5);
                        scrollablePanel1.Controls.Add(essayBox);

                        Gdu.WinFormUI.GMButton showAnswer = new Gdu.WinFormUI.GMButton();
                        if (!Convert.ToString(tagTable["SubjectAnswer"]).Equals(""))
                        {
                            showAnswer.Enabled = false;
                        }
                        showAnswer.Text = "验证答案";
                        showAnswer.Tag = "问答";
                        showAnswer.AutoSize = true;
                        showAnswer.Size = new System.Drawing.Size(50, 50);
                        showAnswer.Location = new System.Drawing.Point(
                            ((essayBox.Location.X + essayBox.Width)),
                            (
                            (essayBox.Location.Y + (essayBox.Height - 1) - showAnswer.Height))
                            );//放到Subject下方和右侧
                        showAnswer.Click += new System.EventHandler(btnAnswer_Click);
                        scrollablePanel1.Controls.Add(showAnswer);
                        break;
                    // True/false questions get two radio buttons, "对" then "错". Both are tagged
                    // with the correct answer string, which the code compares with "True" or
                    // "False".
                    case "判断":
                        //如果已经回答了，就只显示之前答题结果
                        if (tagTable["SubjectAnswer"] is List<string[]>)
                        {
                            // In the saved list, each row's element 2 names the option, and
                            // element 1 equal to "正确" marks the option the user picked.
                            // SingleOrDefault throws if more than one row has the same label.
                            savedJudgeAnswer = (List<string[]>)tagTable["SubjectAnswer"];

                            //选项
                            for (int i = 0; i < 2; i++)
                            {
                                Gdu.WinFormUI.GMRadioButton rbJudge = new Gdu.WinFormUI.GMRadioButton();
                                rbJudge.AutoSize = true;

                                Gdu.WinFormUI.GMRadioButtonThemeBase radioTheme = new Gdu.WinFormUI.GMRadioButtonThemeBase();
                                radioTheme.TextFont = new System.Drawing.Font("微软雅黑", 12, System.Drawing.FontStyle.Regular);
                                radioTheme.TextColor = System.Drawing.Color.FromArgb(56, 56, 56);
                                rbJudge.SetNewTheme(radioTheme);
                                rbJudge.Location = new System.Drawing.Point(txtLabSubject.Location.X + 10,
                                        txtLabSubject.Height + (i + 1) * 38);//将RadioButton放到Subject的下方
                                scrollablePanel1.Controls.Add(rbJudge);

                                if (i == 0)
                                {
                                    rbJudge.Text = "对";
                                    rbJudge.Tag = objSubject["SubjectAnswer"].ToString();

                                    // Colouring for "对": if it was picked, it is green when the
                                    // answer is "True" and pink otherwise; if its row holds "错误"
                                    // and the answer is "True", it is green but unchecked.
                                    // Example: with answer "True" and the user on "错", "对" shows
                                    // unchecked in green.
                                    var trueRow = savedJudgeAnswer.SingleOrDefault(x => x[2] == "对");

                                    if (trueRow[1].Equals("正确"))
                                    {
                                        rbJudge.Checked = true;
                                        if (objSubject["SubjectAnswer"].ToString().Equals("True"))
                                        {
                                            radioTheme.TextColor = System.Drawing.Color.FromArgb(69, 154, 56);
                                        }
                                        else
                                        {
                                            radioTheme.TextColor = System.Drawing.Color.FromArgb(247, 71, 135);
                                        }
                                    }
                                    else if (trueRow[1].Equals("错误") && objSubject["SubjectAnswer"].ToString().Equals("True"))
                                    {
                                        radioTheme.TextColor = System.Drawing.Color.FromArgb(69, 154, 56);
                                    }
                                    // The theme is set again after the colour change, replacing
                                    // the one applied when the button was created.
                                    rbJudge.SetNewTheme(radioTheme);

                                }
                                else
                                {
                                    rbJudge.Text = "错";
                                    rbJudge.Tag = objSubject["SubjectAnswer"].ToString();

                                    // Mirrors the "对" case, tested against "False".
                                    var falseRow = savedJudgeAnswer.SingleOrDefault(x => x[2] == "错");

                                    if (falseRow[1].Equals("正确"))
                                    {
                                        rbJudge.Checked = true;
                                        if (objSubject["SubjectAnswer"].ToString().Equals("False"))
                                        {
                                            radioTheme.TextColor = System.Drawing.Color.FromArgb(69, 154, 56);
                                        }
                                        else { radioTheme.TextColor = System.Drawing.Color.FromArgb(247, 71, 135); }
                                    }
                                    else if (falseRow[1].Equals("错误") && objSubject["SubjectAnswer"].ToString().Equals("False"))
                                    {
                                        radioTheme.TextColor = System.Drawing.Color.FromArgb(69, 154, 56);
                                    }
                                    rbJudge.SetNewTheme(radioTheme);
                                }
                            }
                        }
                        else
                        {
                            //选项
                            for (int i = 0; i < 2; i++)
                            {
                                Gdu.WinFormUI.GMRadioButton rbJudge = new Gdu.WinFormUI.GMRadioButton();
                                rbJudge.AutoSize = true;
                                rbJudge.Checked = false;

                                Gdu.WinFormUI.GMRadioButtonThemeBase radioTheme = new Gdu.WinFormUI.GMRadioButtonThemeBase();
                                radioTheme.TextFont = new System.Drawing.Font("微软雅黑", 12, System.Drawing.FontStyle.Regular);
                                radioTheme.TextColor = System.Drawing.Color.FromArgb(56, 56, 56);
                                rbJudge.SetNewTheme(radioTheme);
                                rbJudge.Location = new System.Drawing.Point(txtLabSubject.Location.X + 10,
                                        txtLabSubject.Height + (i + 1) * 38);//将RadioButton放到Subject的下方
                                scrollablePanel1.Controls.Add(rbJudge);

                                if (i == 0)
                                {
                                    rbJudge.Text = "对";
                                    rbJudge.Tag = objSubject["SubjectAnswer"].ToString();
                                }
                                else
                                {
                                    rbJudge.Text = "错";
                                    rbJudge.Tag = objSubject["SubjectAnswer"].ToString();
                                }

                                // Only unanswered true/false buttons get rbJudge_Click; answered
                                // ones are for display only.
                                rbJudge.Click += new EventHandler(rbJudge_Click);
                            }
                        }
                        break;
                }

                //加载答题信息结束
                ////////////////////////////////////////////////////

                #region 计算总高度


                scrollHeight = 0;

                // A 30 by 30 label is added at the top-left before measuring, so the measuring
                // loop visits at least one control. The cleanup loop removes it on the next call
                // because Label is in that loop's type list.
                System.Windows.Forms.Label lab;
                lab = new System.Windows.Forms.Label();

                lab.Text = "!";
                lab.Size = new System.Drawing.Size(30, 30);
                lab.Visible = true;
                lab.Location = new System.Drawing.Point(0, scrollHeight);
                scrollablePanel1.Controls.Add(lab);

                // Looks for the lowest control, but a control counts only when its top is below
                // the current result, and then the result becomes its bottom. Example, visiting
                // from the last added to the first: the label at 0 is skipped (0 < 0 is false), a
                // 50-pixel button at 350 sets 400, and options at 312 and above are skipped.
                for (k = scrollablePanel1.Controls.Count - 1; k >= 0; k--)
                {
                    tmpControl = scrollablePanel1.Controls[k];
                    if (tmpControl is Gdu.WinFormUI.GMCheckBox || tmpControl is Gdu.WinFormUI.GMRadioButton || tmpControl is Gdu.WinFormUI.GMButton || tmpControl is Paway.Windows.Forms.QQTextBoxEx || tmpControl is System.Windows.Forms.Label || tmpControl is TextBox)
                    {
                        if (scrollHeight < tmpControl.Location.Y)
                        {
                            scrollHeight = tmpControl.Location.Y + tmpControl.Height;
                        }
                    }

                }

                //当子控件高度比自身控件小时直接关闭垂直滚动条
                if (scrollHeight < (scrollablePanel1.Height)) ScrollBarSubject.Visible = false;
                // If the content fits inside the panel, the vertical bar was hidden just above;
                // its height is still set to the measured height plus 30.
                ScrollBarSubject.Height = scrollHeight + 30;

                // The horizontal bar is hidden first and shown only if an option control is wider
                // than the panel, stopping at the first one found. Text boxes and buttons are not
                // checked.
                hScrollBarSubject.Visible = false;
                for (k = scrollablePanel1.Controls.Count - 1; k >= 0; k--)
                {
                    tmpControl = scrollablePanel1.Controls[k];
                    if (tmpControl is Gdu.WinFormUI.GMCheckBox || tmpControl is Gdu.WinFormUI.GMRadioButton)
                    {
                        if (tmpControl.Width > scrollablePanel1.Width)
                        {

                            hScrollBarSubject.Visible = true;
                            break;
                        }
                    }
                }



                #endregion

                //调整控件位置
                ResizeControl();


                //评论信息
                CommentPageIndex = 1;
                // The card's Name is read on the UI thread and captured in a local, so the
                // background thread never touches the ListView. Comments restart at page 1, and
                // the thread is kept in ThreadLoadComment so the next call can stop it.
                var topicId = LVTitleCard.SelectedItems[0].Name;
                ThreadLoadComment = new System.Threading.Thread(() =>
                {
                    cntComment.InitFiltrateComment(topicId);
                });
                ThreadLoadComment.Start();
            }

            #endregion

        }
    }
}
