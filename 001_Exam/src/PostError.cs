/*
 * Reports a problem with a question shown in a list view item, on behalf of the logged-in user.
 * The user picks a report type with three radio buttons and types into a multiline box that shows
 * grey placeholder text until focused. The ListViewItem constructor builds the controls, theme and
 * layout, and Load installs the placeholder with its Enter/Leave handlers. On submit, the handler
 * checks the text, reads the question row from the item's Tag and the login user from
 * OAuthUserInfo.UserInfo, posts both to "/tool/team/add", shows the outcome in labMessage and
 * closes the form on success.
 */
using Gdu.WinFormUI;
using Newtonsoft.Json;
using Paway.Windows.Forms;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Exam.OAuth;
using Exam.App_Code;
using System.Threading;
namespace Exam
{
    
    /// <summary>
    /// The submit handler needs the ListViewItem given to the constructor and at least one row in
    /// OAuthUserInfo.UserInfo.
    /// </summary>
    public class PostError : GMForm
    {
        private IContainer components;
        private Label LabErrorType;
        private GMRadioButton RbtnError;
        private GMRadioButton rbtnResolveError;
        private GMRadioButton rbtnOther;
        private GMButton BtnPostError;
        private Label labMessage;//显示提交成功提示
        /// <summary>
        /// Supplies the question data at submit through its Tag; the ListViewItem constructor sets
        /// it.
        /// </summary>
        ListViewItem listItem;
        /// <summary>
        /// Placeholder text, compared by the Enter handler and the submit handler to tell an
        /// untouched box from real input.
        /// </summary>
        string info;
        private QQTextBoxEx txtErrorContent;
        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null)))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.rbtnOther = new Gdu.WinFormUI.GMRadioButton();
            this.rbtnResolveError = new Gdu.WinFormUI.GMRadioButton();
            this.RbtnError = new Gdu.WinFormUI.GMRadioButton();
            this.LabErrorType = new System.Windows.Forms.Label();
            this.txtErrorContent = new Paway.Windows.Forms.QQTextBoxEx();
            this.BtnPostError = new Gdu.WinFormUI.GMButton();
            this.labMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // rbtnOther
            // 
            this.rbtnOther.Image = null;
            this.rbtnOther.Location = new System.Drawing.Point(257, 60);
            this.rbtnOther.Name = "rbtnOther";
            this.rbtnOther.Size = new System.Drawing.Size(52, 21);
            this.rbtnOther.TabIndex = 6;
            this.rbtnOther.TabStop = true;
            this.rbtnOther.Text = "其它";
            this.rbtnOther.UseVisualStyleBackColor = true;
            // 
            // rbtnResolveError
            // 
            this.rbtnResolveError.Image = null;
            this.rbtnResolveError.Location = new System.Drawing.Point(175, 60);
            this.rbtnResolveError.Name = "rbtnResolveError";
            this.rbtnResolveError.Size = new System.Drawing.Size(76, 21);
            this.rbtnResolveError.TabIndex = 5;
            this.rbtnResolveError.TabStop = true;
            this.rbtnResolveError.Text = "标签解析错误";
            this.rbtnResolveError.UseVisualStyleBackColor = true;
            // 
            // RbtnError
            // 
            this.RbtnError.Image = null;
            this.RbtnError.Location = new System.Drawing.Point(117, 60);
            this.RbtnError.Name = "RbtnError";
            this.RbtnError.Size = new System.Drawing.Size(52, 21);
            this.RbtnError.TabIndex = 4;
            this.RbtnError.TabStop = true;
            this.RbtnError.Text = "报错误";
            this.RbtnError.UseVisualStyleBackColor = true;
            // 
            // LabErrorType
            // 
            this.LabErrorType.AutoSize = true;
            this.LabErrorType.Location = new System.Drawing.Point(34, 64);
            this.LabErrorType.Name = "LabErrorType";
            this.LabErrorType.Size = new System.Drawing.Size(77, 12);
            this.LabErrorType.TabIndex = 3;
            this.LabErrorType.Text = "你的留言是：";
            // 
            // txtErrorContent
            // 
            this.txtErrorContent.BackColor = System.Drawing.Color.FromArgb(243, 249, 252);
            this.txtErrorContent.Icon = null;
            this.txtErrorContent.IconIsButton = false;
            this.txtErrorContent.IsPasswordChat = '\0';
            this.txtErrorContent.IsSystemPasswordChar = false;
            this.txtErrorContent.Lines = new string[0];
            this.txtErrorContent.Location = new System.Drawing.Point(36, 87);
            this.txtErrorContent.MaxLength = 32767;
            this.txtErrorContent.MinimumSize = new System.Drawing.Size(20, 24);
            this.txtErrorContent.Multiline = true;
            this.txtErrorContent.Name = "txtErrorContent";
            this.txtErrorContent.ReadOnly = false;
            this.txtErrorContent.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtErrorContent.Size = new System.Drawing.Size(315, 137);
            this.txtErrorContent.TabIndex = 7;
            this.txtErrorContent.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtErrorContent.WaterColor = System.Drawing.Color.DarkGray;
            this.txtErrorContent.WaterText = "";
            this.txtErrorContent.WordWrap = true;
            // 
            // BtnPostError
            // 
            this.BtnPostError.ForeImage = null;
            this.BtnPostError.ForeImageSize = new System.Drawing.Size(0, 0);
            this.BtnPostError.ForePathAlign = Gdu.WinFormUI.ButtonImageAlignment.LeftAndText;
            this.BtnPostError.ForePathGetter = null;
            this.BtnPostError.ForePathSize = new System.Drawing.Size(0, 0);
            this.BtnPostError.Image = null;
            this.BtnPostError.Location = new System.Drawing.Point(160, 259);
            this.BtnPostError.Name = "BtnPostError";
            this.BtnPostError.Size = new System.Drawing.Size(72, 29);
            this.BtnPostError.SpaceBetweenPathAndText = 0;
            this.BtnPostError.TabIndex = 8;
            this.BtnPostError.Text = "提交";
            this.BtnPostError.UseVisualStyleBackColor = true;
            this.BtnPostError.Click += new System.EventHandler(this.BtnPostError_Click);
            // 
            // labMessage
            // 
            this.labMessage.AutoSize = true;
            this.labMessage.Location = new System.Drawing.Point(95, 237);
            this.labMessage.Name = "labMessage";
            this.labMessage.Size = new System.Drawing.Size(41, 12);
            this.labMessage.TabIndex = 9;
            this.labMessage.Text = "label1";
            // 
            // PostError
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(397, 300);
            this.Controls.Add(this.labMessage);
            this.Controls.Add(this.BtnPostError);
            this.Controls.Add(this.txtErrorContent);
            this.Controls.Add(this.rbtnOther);
            this.Controls.Add(this.rbtnResolveError);
            this.Controls.Add(this.RbtnError);
            this.Controls.Add(this.LabErrorType);
            this.IconLeftMargin = 0;
            this.IconSize = new System.Drawing.Size(0, 0);
            this.Name = "PostError";
            this.Padding = new System.Windows.Forms.Padding(50, 30, 50, 30);
            this.ShowIcon = false;
            this.Text = "提交错误";
            this.Load += new System.EventHandler(this.PostError_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        public PostError()
        {
            this.components = null;
            this.listItem = null;
            this.info="想让我们陪你一起战斗么?(^_^)";
        }

        public PostError(ListViewItem item)
        {
            // Must run first, because the later lines set properties on controls it creates.
            InitializeComponent();
            this.listItem = null;
            listItem = item;
            this.components = null;
            this.info = "想让我们陪你一起战斗么?(^_^)";
            this.Size = new Size(390, 300);
            this.StartPosition=FormStartPosition.CenterScreen ;
            this.XTheme=new ThemeShadow()
            {
                CaptionBackColorTop=Color.FromArgb(93, 168, 219),
                CaptionBackColorBottom=Color.FromArgb(93, 168, 219),
                FormBorderOutterColor=Color.FromArgb(93, 168, 219),
                FormBorderInnerColor=Color.FromArgb(93, 168, 219),
                ControlBoxSpace=-60,
                CaptionHeight =30,
                FormBackColor =Color.White,
            };
            this.MaximizeBox = false;
            (this.XTheme as ThemeShadow).BorderWidth = 10;
            GMButtonThemeBase buttonTheme = new GMButtonThemeBase();
            buttonTheme.RoundedStyle = MyGraphics.RoundStyle.None;
            ButtonColorTable colorTable = new ButtonColorTable();
            colorTable.BackColorDisabled=Color.FromArgb(251, 121,18);
            colorTable.ForeColorNormal = Color.White;
            colorTable.ForeColorHover = Color.White;
            colorTable.ForeColorPressed = Color.FromArgb(119, 119, 119);
            buttonTheme.ColorTable = colorTable;
            this.BtnPostError.BackColor = Color.FromArgb(251, 121, 18);
            this.BtnPostError.SetNewTheme(buttonTheme);
            // Clears the designer's "label1" so no message shows until submit.
            this.labMessage.Text = "";
            // Centers the box horizontally: with the 390 width set above and the box's 315 width,
            // x = (390 - 315) / 2 = 37 after integer division.
            this.txtErrorContent.Location = new Point((this.Width - this.txtErrorContent.Width)/2,this.txtErrorContent.Location.Y);
           
            
        }

        


        private void PostError_Load(object sender, EventArgs e)
        {
            // Starts the box in placeholder state, grey text, before the focus handlers are
            // attached.
            this.txtErrorContent.Text = info;
            this.txtErrorContent.ForeColor = Color.FromArgb(182, 182, 182);  
            this.txtErrorContent.Enter +=new EventHandler(txtErrorContent_Enter);
            this.txtErrorContent.Leave +=new EventHandler(txtErrorContent_Leave);
        }

        private void txtErrorContent_Leave(object sender, EventArgs e)
        {
            // Both checks test for empty text, so whitespace-only input is kept and the
            // placeholder is not restored.
            if (this.txtErrorContent.Text.Equals("")==true&&this.txtErrorContent.Text.Length==0)
            {
                this.txtErrorContent.Text = info;
                this.txtErrorContent.ForeColor = Color.FromArgb(182, 182, 182);  
            }
        }

        private void txtErrorContent_Enter(object sender, EventArgs e)
        {
            // Text the user typed that exactly equals the placeholder is also cleared here.
            if (this.txtErrorContent.Text.Equals(info) == true)
            {
                this.txtErrorContent.Text ="";
                this.txtErrorContent.ForeColor = Color.Black;  
            }
        }

        private void BtnPostError_Click(object sender, EventArgs e)
        {
            
            
            // An untouched placeholder or an empty box means no message was written; the prompt
            // reads the user name from the first UserInfo row.
            if (this.txtErrorContent.Text.Equals(info)||this.txtErrorContent.Text.Equals(""))
            {
                this.labMessage.ForeColor = Color.Red;
                this.labMessage.Text ="亲,用户"+OAuthUserInfo.UserInfo.Rows[0]["userName"].ToString()+"想要留言么?";
                this.labMessage.Location = new Point((this.Width - this.labMessage.Width) / 2, this.labMessage.Location.Y);
            }
            else
            {
                // The limit counts UTF-8 bytes, not characters: a CJK character usually takes 3
                // bytes, so 166 of them (498 bytes) pass and 167 (501) are rejected.
                byte[] bytes = Encoding.UTF8.GetBytes(txtErrorContent.Text);
                if (bytes.Length > 500)
                {
                    labMessage.Text = "输入的字符过多。";
                    labMessage.ForeColor = Color.Red;
                    labMessage.Location = new Point((this.Width - this.labMessage.Width) / 2, this.labMessage.Location.Y);
                    return;
                }
                // The checks run in order and the last checked button wins; with none checked the
                // type stays "报错误".
                string errorType = "报错误";
                if (this.RbtnError.Checked == true)
                {
                    errorType = "报错误";
                }
                if (this.rbtnResolveError.Checked == true)
                {
                    errorType = "标签解析错误";
                }
                if (this.rbtnOther.Checked == true)
                {
                    errorType = "其它";
                }
                // The item's Tag must be a Hashtable whose "RecordInfo" entry is the question's
                // DataRow, with "userId" and "ID" columns; that user is the one being reported.
                DataRow myDr = (DataRow)((Hashtable)listItem.Tag)["RecordInfo"];
                DataTable dtLoginUserInfo = OAuthUserInfo.UserInfo;
                string loginUserID = dtLoginUserInfo.Rows[0]["userId"].ToString();

                Dictionary<string, string> dic = new Dictionary<string, string>();
                // userId is sent empty; the reporter is identified by operationUserId below.
                dic.Add("userId", "");
                // 举报用户
                dic.Add("reportUserId", myDr["userId"].ToString());
                dic.Add("questionId", myDr["ID"].ToString());
                // 操作用户(举报人)
                dic.Add("operationUserId", loginUserID);
                // 举报类型
                dic.Add("tipType", errorType);
                // 举报内容
                dic.Add("tipText", this.txtErrorContent.Text);
                // The handler waits here for the reply string before it goes on.
                string reply = OAuthFunc.GetApiResult("/tool/team/add", OAuthConfig.APP_METHOD_POST, dic);
                var oAuthResult = JsonConvert.DeserializeObject<ShowMessage>(reply);
                // Only a Message of exactly "FAIL" counts as failure; any other value is shown as
                // success.
                if (oAuthResult.Message.Equals("FAIL"))
                {
                    this.labMessage.ForeColor = Color.Red;
                    this.labMessage.Text = "精英名单提交失败";
                }
                else
                {
                    this.labMessage.ForeColor = Color.Green;
                    this.labMessage.Text = "精英名单提交成功";
                    // DoEvents lets the green label repaint before the 500 ms sleep, so the
                    // success text is visible before Close.
                    Application.DoEvents();
                    Thread.Sleep(500);

                    this.Close();
                }
                // labMessage is AutoSize, so its width changes with the new text and the centering
                // is redone here.
                this.labMessage.Location = new Point((this.Width - this.labMessage.Width) / 2, this.labMessage.Location.Y);

            }
        }

    }
}
