/*
 * Feedback dialog that collects free text and posts it, with the user's openid, to the
 * PostFeedBack API. The constructor themes the window and button and centres the controls
 * horizontally. Load fills the box with a grey prompt and wires Enter and Leave so the prompt
 * clears on focus and returns when the box is left empty. On submit, the server's JSON reply
 * chooses between a red failure label and a green thank-you that closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Http;
using System.Net.Http.Headers;
using Gdu.WinFormUI;
using Newtonsoft.Json;
using Exam.OAuth;
using Exam.App_Code;
using System.Collections.Generic;

namespace Exam
{
    public partial class FeedBackFrm : GMForm
    {
        public FeedBackFrm()
        {
            InitializeComponent();
            // Set after InitializeComponent, so this size replaces the designer's 404x301 client
            // size.
            this.Size = new Size(400, 280);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;

            ThemeShadow formTheme = new ThemeShadow();
            formTheme.CaptionBackColorTop = Color.FromArgb(93, 168, 219);
            formTheme.CaptionBackColorBottom = Color.FromArgb(93, 168, 219);
            formTheme.FormBorderOutterColor = Color.FromArgb(93, 168, 219);
            formTheme.FormBorderInnerColor = Color.FromArgb(93, 168, 219);
            formTheme.ControlBoxSpace = -60;
            formTheme.CaptionHeight = 30;
            formTheme.FormBackColor = Color.White;
            this.MaximizeBox = false;

            formTheme.BorderWidth = 10;
            this.XTheme = formTheme;



            GMButtonThemeBase btnTheme = new GMButtonThemeBase();
            btnTheme.RoundedStyle = MyGraphics.RoundStyle.None;
            ButtonColorTable colorTable = new ButtonColorTable();
            colorTable.BackColorDisabled = Color.FromArgb(251, 121, 18);
            colorTable.ForeColorNormal = Color.White;
            colorTable.ForeColorHover = Color.White;
            colorTable.ForeColorPressed = Color.FromArgb(119, 119, 119);
            btnTheme.ColorTable = colorTable;
            this.btnPOST.BackColor = Color.FromArgb(251, 121, 18);
            this.btnPOST.SetNewTheme(btnTheme);

            this.labMessage.Text = "";
            // Centred on the outer width: with Width 400 and the box's 357 width, X = (400-357)/2
            // = 21, and Y = 30 + 20 = 50 sits just below the caption.
            this.txtContent.Location = new Point((this.Width - this.txtContent.Width) / 2, formTheme.CaptionHeight + 20);
            this.btnPOST.Location = new Point((this.Width - this.btnPOST.Width) / 2, this.btnPOST.Location.Y);


        }
        /// <summary>
        /// The same prompt is used on Enter, on Leave, on submit, and as the red label text, so
        /// changing it changes all four.
        /// </summary>
        string info = "请写下意见反馈...";

        private void txtContent_Leave(object sender, EventArgs e)
        {
            // Restores the prompt only when the box is completely empty; whitespace counts as
            // content.
            if (this.txtContent.Text.Equals(""))
                this.txtContent.Text = info;
        }

        private void txtContent_Enter(object sender, EventArgs e)
        {
            // Clears only an exact prompt match, so text the user typed is kept when focus
            // returns.
            if (this.txtContent.Text.Equals(info))
                this.txtContent.Text = "";
        }

        private void btnPOST_Click(object sender, EventArgs e)
        {
            // The grey placeholder is real text in the box, so a box showing it counts as empty.
            if (txtContent.Text.Equals(info) || txtContent.Text.Equals(""))
            {
                labMessage.ForeColor = Color.Red;
                labMessage.Text = info;
                // Re-centred after every text change because the AutoSize label's width follows
                // its text.
                labMessage.Location = new Point((this.Width - labMessage.Width) / 2, labMessage.Location.Y);
                return;
            }
            // Reads the openid from the first row of OAuthUserInfo.UserInfo, so the user's OAuth
            // data must already be loaded before submitting.
            string openID = OAuthUserInfo.UserInfo.Rows[0]["openid"].ToString();
            Dictionary<string, string> parameters = new Dictionary<string, string>(){
                 {"openid", openID},
                 {"feedbackConten", txtContent.Text}
            };
            string admin = "PostFeedBack";
            string url = "personal_users/activate/user?";
            // GetApiResult returns the reply as a string, so the form waits on the UI thread until
            // the call finishes.
            string result = OAuthFunc.GetApiResult(admin, OAuthConfig.APP_METHOD_POST, parameters);
            ShowMessage msg = JsonConvert.DeserializeObject<ShowMessage>(result);
            // Only the exact message "failed feedback" counts as failure; any other reply is
            // treated as success.
            if (msg.Message.Equals("failed feedback"))
            {
                labMessage.ForeColor = Color.Red;
                labMessage.Text = "反馈失败了..请重新尝试";
                labMessage.Location = new Point((this.Width - labMessage.Width) / 2, labMessage.Location.Y);
            }
            else
            {
                labMessage.ForeColor = Color.Green;
                labMessage.Text = "谢谢你的反馈..";
                labMessage.Location = new Point((this.Width - labMessage.Width) / 2, labMessage.Location.Y);
                // DoEvents lets the green label paint before the 500 ms sleep blocks the UI
                // thread, so the thank-you is visible before Close.
                Application.DoEvents();
                System.Threading.Thread.Sleep(500);
                this.Close();
            }
        }

        private void FeedBackFrm_Load(object sender, EventArgs e)
        {
            this.txtContent.Text = info;
            this.txtContent.ForeColor = Color.FromArgb(182,182,182);
            // Attached here rather than in the designer, so the prompt handling starts only once
            // the form has loaded.
            this.txtContent.Enter += new EventHandler(txtContent_Enter);
            this.txtContent.Leave += new EventHandler(txtContent_Leave);
        }
    }
}
