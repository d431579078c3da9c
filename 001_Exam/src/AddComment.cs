/*
 * A dialog where the current user writes and posts a comment on one topic, then refreshes the
 * caller's comment tree. The constructor keeps the topic ID, tree and scrollbar passed in, styles
 * the form and button, and puts a grey prompt in the text box. Enter and Leave handlers, attached
 * on Load, swap that prompt out and back. The button checks the text, posts it through
 * OAuthFunc.GetApiResult as "AddComment", and on the success message clears the tree, reloads
 * comment page 1 through PublicFunction.GetComment and closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Exam.OAuth;

namespace Exam
{
    public partial class AddComment : Gdu.WinFormUI.GMForm
    {
        private string TopicID = string.Empty;//题目ID
        /// <summary>
        /// The caller owns the tree and scrollbar; this form only clears and refills them after a
        /// successful post.
        /// </summary>
        private TreeView tvComment = null;//题目评论树
        private Exam.Controls.LMVScrollBar LMVscroll = null;//评论滚动条

        /// <summary>
        /// The prompt also marks "nothing typed": btnAdd_Click rejects text equal to it, so a
        /// comment that exactly matches the prompt cannot be sent.
        /// </summary>
        private string info = "请输入您的评论...";
        public AddComment(string TopicID, TreeView tv, Exam.Controls.LMVScrollBar scroll)
        {
            InitializeComponent();
            this.tvComment = tv;
            this.LMVscroll = scroll;
            this.TopicID = TopicID;
            // This overrides the designer's ClientSize of 416x327, so the designer positions of
            // the controls sit inside a 400x300 outer frame.
            this.Size = new Size(400, 300);
            this.StartPosition = FormStartPosition.CenterScreen;
            Gdu.WinFormUI.ThemeShadow xTheme = new Gdu.WinFormUI.ThemeShadow();
            xTheme.CaptionBackColorTop = System.Drawing.Color.FromArgb(93, 168, 219);
            xTheme.CaptionBackColorBottom = System.Drawing.Color.FromArgb(93, 168, 219);
            xTheme.FormBorderOutterColor = System.Drawing.Color.FromArgb(93, 168, 219);
            xTheme.FormBorderInnerColor = System.Drawing.Color.FromArgb(93, 168, 219);
            xTheme.ControlBoxSpace = -60;
            xTheme.CaptionHeight = 30;
            xTheme.FormBackColor = Color.White;
            xTheme.BorderWidth = 10;
            this.XTheme = xTheme;
            this.ShowIcon = false;
            this.MaximizeBox = false;

            // 设置按钮主题。
            Gdu.WinFormUI.GMButtonThemeBase btnTheme = new Gdu.WinFormUI.GMButtonThemeBase();
            btnTheme.RoundedStyle = Gdu.WinFormUI.MyGraphics.RoundStyle.None;
            Gdu.WinFormUI.ButtonColorTable colorTable = new Gdu.WinFormUI.ButtonColorTable();
            colorTable.BackColorDisabled = System.Drawing.Color.FromArgb(251, 121, 18);
            colorTable.ForeColorNormal = Color.White;
            colorTable.ForeColorHover = Color.White;
            colorTable.ForeColorPressed = Color.FromArgb(119, 119, 119);
            btnTheme.ColorTable = colorTable;
            this.btnAdd.BackColor = Color.FromArgb(251, 121, 18);
            this.btnAdd.SetNewTheme(btnTheme);

            this.labMessage.Text = "";
            // The form starts in the prompt state in grey, which the Enter handler recognises by
            // comparing the text with info.
            this.txtContent.Text = info;
            txtContent.ForeColor = Color.FromArgb(182, 182, 182);
        }

        private void AddComment_Load(object sender, EventArgs e)
        {
            this.txtContent.Leave += new EventHandler(txtContent_Leave);
            this.txtContent.Enter += new EventHandler(txtContent_Enter);
        }

        void txtContent_Enter(object sender, EventArgs e)
        {
            // Only the exact prompt is cleared, so text the user typed survives leaving and
            // re-entering the box.
            if (this.txtContent.Text.Equals(info))
            {
                this.txtContent.Text = "";
                txtContent.ForeColor = Color.Black;
            }
        }

        void txtContent_Leave(object sender, EventArgs e)
        {
            // Only a truly empty box gets the prompt back; whitespace-only text is kept and later
            // counts as a comment.
            if (this.txtContent.Text.Equals(""))
            {
                this.txtContent.Text = info;
                txtContent.ForeColor = Color.FromArgb(182, 182, 182);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The message uses the "账号" column of the first row of OAuthUserInfo.UserInfo, so that
            // table must hold at least one row.
            if (txtContent.Text.Equals(info) || txtContent.Text.Equals(""))
            {
                labMessage.ForeColor = Color.Red;
                labMessage.Text = OAuthUserInfo.UserInfo.Rows[0]["账号"] + ",请输入要添加的评论!";
                // Label centring relies on AutoSize having resized the label to the new text; for
                // example, a 400-wide form and a 120-wide label give x = 140.
                labMessage.Location = new Point((this.Width - labMessage.Width) / 2, labMessage.Location.Y);
            }
            else
            {
                // The limit counts UTF-8 bytes, not characters: 100 ASCII letters pass, but 34
                // Chinese characters at 3 bytes each make 102 bytes and are rejected.
                byte[] bt = System.Text.Encoding.UTF8.GetBytes(txtContent.Text);
                if (bt.Length > 100)
                {
                    labMessage.Text = "评论内容大于100个字符了，请修改";
                    labMessage.ForeColor = Color.Red;
                    labMessage.Location = new Point((this.Width - labMessage.Width) / 2, labMessage.Location.Y); ;
                }
                else
                {
                    Dictionary<string, string> dict = new Dictionary<string, string>()
                    {
                        {"内容",txtContent.Text},
                        {"题目ID",TopicID},   
                        {"账号",OAuthUserInfo.UserInfo.Rows[0]["账号"].ToString()},
                    };
                    // The JSON reply is read as ShowMessage, and only a Message exactly equal to
                    // "添加成功" counts as success.
                    string ReData = OAuth.OAuthFunc.GetApiResult("AddComment", OAuth.OAuthConfig.APP_METHOD_POST, dict);
                    App_Code.ShowMessage message = Newtonsoft.Json.JsonConvert.DeserializeObject<App_Code.ShowMessage>(ReData);
                    if (message.Message.Equals("添加成功"))
                    {
                        labMessage.Text = "评论添加成功!";
                        labMessage.ForeColor = Color.Green;
                        // The tree is emptied before GetComment refills it from page 1 with the
                        // caller's scrollbar.
                        tvComment.Nodes.Clear();
                        int pageInex = 1;
                        App_Code.PublicFunction.GetComment(tvComment, TopicID, pageInex, LMVscroll);
                        // DoEvents runs pending paint messages so the green label and refreshed
                        // tree appear before the 500 ms pause and Close.
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(500);
                        this.Close();
                    }
                    else
                    {
                        labMessage.Text = "添加失败,请重试！";
                        labMessage.ForeColor = Color.Red;
                    }

                    labMessage.Location = new Point((this.Width - labMessage.Width) / 2, labMessage.Location.Y);
                }
            }
        }
    }
}
