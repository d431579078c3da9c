/*
 * Shows a dialog where the signed-in user types a note against a question category and posts it to
 * the exam service. When the dialog opens, the Load handler fetches any saved note for the list
 * item's Name and shows it, or shows the placeholder `info` in grey if there is none. The Enter
 * and Leave handlers swap that placeholder in and out, and the Click handler treats it as no
 * input. The Click handler checks that the text fits the byte limit, then posts it and reads back
 * a status word that decides the label text and whether the dialog closes. Both requests read
 * certnumber from the first row of `OAuthUserInfo.UserInfo`.
 */
using Exam.App_Code;
using Exam.Model;
using Exam.OAuth;
using Gdu.WinFormUI;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Exam
{
    public class AddNode : GMForm
    {
        private System.ComponentModel.IContainer components;
        private GMButton btnAdd;
        private Paway.Windows.Forms.QQTextBoxEx txtNodes;
        private System.Windows.Forms.Label labMessage;
        private ListViewItem listItem;
        private string PaperID = string.Empty;
        private ClassType ct;
        /// <summary>
        /// Placeholder sentinel shared by the constructor and every handler; text equal to it
        /// counts as empty, so a user who types exactly this string cannot submit it.
        /// </summary>
        string info = "请将此处换成你要添加的题目";

        /// <summary>
        /// Frees designer components only on an explicit Dispose, not from the finalizer path, then
        /// lets the base form release its handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three controls and wires the Click, Enter, Leave and Load handlers that drive
        /// the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddNode));
            this.btnAdd = new GMButton();
            this.txtNodes = new Paway.Windows.Forms.QQTextBoxEx();
            this.labMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnAdd
            // 
            this.btnAdd.ForeImage = null;
            this.btnAdd.ForeImageSize = new System.Drawing.Size(0, 0);
            this.btnAdd.ForePathAlign = default(ButtonImageAlignment);
            this.btnAdd.ForePathGetter = null;
            this.btnAdd.ForePathSize = new System.Drawing.Size(0, 0);
            this.btnAdd.Image = null;
            this.btnAdd.Location = new System.Drawing.Point(162, 251);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(64, 29);
            this.btnAdd.SpaceBetweenPathAndText = 0;
            this.btnAdd.TabIndex = 0;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // txtNodes
            // 
            this.txtNodes.BackColor = System.Drawing.Color.FromArgb(243, 249, 252);
            this.txtNodes.Icon = null;
            this.txtNodes.IconIsButton = false;
            this.txtNodes.IsPasswordChat = '\0';
            this.txtNodes.IsSystemPasswordChar = false;
            this.txtNodes.Lines = new string[0];
            this.txtNodes.Location = new System.Drawing.Point(24, 54);
            this.txtNodes.MaxLength = 32767;
            this.txtNodes.MinimumSize = new System.Drawing.Size(20, 24);
            this.txtNodes.Multiline = true;
            this.txtNodes.Name = "txtNodes";
            this.txtNodes.ReadOnly = false;
            this.txtNodes.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtNodes.Size = new System.Drawing.Size(351, 166);
            this.txtNodes.TabIndex = 1;
            this.txtNodes.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtNodes.WaterColor = System.Drawing.Color.DarkGray;
            this.txtNodes.WaterText = "";
            this.txtNodes.WordWrap = true;
            this.txtNodes.Enter += new System.EventHandler(this.txtNodes_Enter);
            this.txtNodes.Leave += new System.EventHandler(this.txtNodes_Leave);
            // 
            // labMessage
            // 
            this.labMessage.AutoSize = true;
            this.labMessage.Location = new System.Drawing.Point(125, 223);
            this.labMessage.Name = "labMessage";
            this.labMessage.Size = new System.Drawing.Size(41, 12);
            this.labMessage.TabIndex = 2;
            // 
            // AddNode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(408, 307);
            this.Controls.Add(this.labMessage);
            this.Controls.Add(this.txtNodes);
            this.Controls.Add(this.btnAdd);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Name = "AddNode";
            this.Load += new System.EventHandler(this.AddNode_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The ListViewItem's Tag must be a Hashtable holding a DataRow under "RecordInfo", and its Name
        /// is sent as subjectclassid when the dialog loads and when the note is saved.
        /// </summary>
        public AddNode(ListViewItem lvi, ClassType clsT, string paperID)
        {
            // Must run first, because the lines below set properties on btnAdd, labMessage and
            // txtNodes, which are created here.
            InitializeComponent();
            //文件树的节点
            listItem = lvi;
            //判断是单选还是多选后保存的选项
            ct = clsT;
            PaperID = paperID;

            // Overrides the designer's 408x307 client size with a 400x300 outer size, so the
            // label-centering math in btnAdd_Click works against a 400-pixel width.
            this.Size = new System.Drawing.Size(400, 300);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.XTheme = new ThemeShadow()
            {
                CaptionBackColorTop = Color.FromArgb(93, 168, 219),
                CaptionBackColorBottom = Color.FromArgb(93, 168, 219),
                FormBorderOutterColor = Color.FromArgb(93, 168, 219),
                FormBorderInnerColor = Color.FromArgb(93, 168, 219),
                ControlBoxSpace = -60,
                CaptionHeight = 30,
                FormBackColor = Color.White,
                BorderWidth = 10,
            };
            this.ShowIcon = false;
            this.MaximizeBox = false;
            GMButtonThemeBase buttonTheme = new GMButtonThemeBase();
            buttonTheme.RoundedStyle = Gdu.WinFormUI.MyGraphics.RoundStyle.None;
            buttonTheme.ColorTable = new ButtonColorTable
            {
                BackColorDisabled = Color.FromArgb(251, 121, 18),
                ForeColorNormal = Color.White,
                ForeColorHover = Color.White,
                ForeColorPressed = Color.FromArgb(0x77, 0x77, 0x77)
            };

            btnAdd.BackColor = Color.FromArgb(251, 121, 18);
            btnAdd.SetNewTheme(buttonTheme);
            labMessage.Text = "";
            txtNodes.Text = info;
        }
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (txtNodes.Text.Equals(info) || txtNodes.Text.Equals(""))
            {
                labMessage.ForeColor = System.Drawing.Color.Red;
                // The prompt names the certtype value from the signed-in user's first row.
                labMessage.Text = "请输入" + OAuthUserInfo.UserInfo.Rows[0]["certtype"] + "号后内容";
                labMessage.Location = new Point((this.Width - this.labMessage.Width) / 2, labMessage.Location.Y);
            }
            else
            {
                // The limit counts UTF-8 bytes, not characters; for example, 200 ASCII letters are
                // 200 bytes and pass, while any text over 500 bytes is rejected before a request
                // is sent.
                byte[] bytes = Encoding.UTF8.GetBytes(txtNodes.Text);
                if (bytes.Length>500)
                {
                    labMessage.Text = "最大支持250汉字";
                    labMessage.ForeColor = System.Drawing.Color.Red;
                    // Centers the auto-sized label after its text changes; for example, a form
                    // width of 400 and a label width of 100 give x = 150.
                    labMessage.Location = new Point((this.Width - this.labMessage.Width) / 2, labMessage.Location.Y);
                }
                else
                {
                    string certNumber = OAuthUserInfo.UserInfo.Rows[0]["certnumber"].ToString();
                    
                    // The key lookup is case-sensitive, so "certnumber" (empty) and "certNumber"
                    // (the real number) are sent as two separate fields; the note text travels
                    // under "specialtype".
                    Dictionary<string, string> dicParm = new Dictionary<string, string>() {
                    { "certnumber",""},
                    { "subjectclassid", listItem.Name },
                    { "oldresolve", "" }, 
                    { "paperid",PaperID},
                    { "certNumber",certNumber},
                    { "specialtype",txtNodes.Text },
                };
                    string reply = OAuthFunc.GetApiResult(OAuthConfig.PostProblem, OAuthConfig.APP_METHOD_POST, dicParm);
                    var message = JsonConvert.DeserializeObject<ShowMessage>(reply);
                    // "NO" keeps the dialog open with a red already-submitted message, "TOTYPE"
                    // shows success and closes, and any other reply shows success but leaves the
                    // dialog open.
                    if (message.Message.Equals("NO"))
                    {
                        labMessage.ForeColor = System.Drawing.Color.Red;
                        labMessage.Text = "该题目已经提交过啦！";
                    }
                    else if (message.Message.Equals("TOTYPE"))
                    {
                        labMessage.ForeColor = System.Drawing.Color.Green;
                        labMessage.Text = "提交成功";
                        // DoEvents paints the green message before the blocking half-second sleep,
                        // so the user sees it before Close runs.
                        Application.DoEvents();
                        Thread.Sleep(500);
                        this.Close();
                    }
                    else
                    {
                        labMessage.ForeColor = System.Drawing.Color.Green;
                        labMessage.Text = "提交成功";
                    }
                    labMessage.Location = new Point((this.Width - this.labMessage.Width) / 2, labMessage.Location.Y);
                }
               
            }

        }

        /// <summary>
        /// 提示文字不响应失去焦点事件
        /// </summary>
        private void txtNodes_Leave(object sender, EventArgs e)
        {
            // Restores the grey placeholder only when the user leaves the box empty, so typed text
            // is never overwritten.
            if (txtNodes.Text.Equals(""))
            {
                txtNodes.Text = info;
                txtNodes.ForeColor = System.Drawing.Color.FromArgb(182, 182, 182);
            }
        }
        /// <summary>
        /// 响应焦点
        /// </summary>
        private void txtNodes_Enter(object sender, EventArgs e)
        {
            // Clears the box only if it still holds the placeholder, and switches to black so real
            // input is distinguishable from the grey hint.
            if (txtNodes.Text.Equals(info))
            {
                txtNodes.Text = "";
                txtNodes.ForeColor = System.Drawing.Color.Black;
            }
        }

        private void AddNode_Load(object sender, EventArgs e)
        {
            Dictionary<string, string> dicParm = new Dictionary<string, string>() {
                    { "subjectclassid",listItem.Name},
                    { "certNumber",OAuthUserInfo.UserInfo.Rows[0]["certnumber"].ToString()},
                 };
            string reply = OAuthFunc.GetApiResult(OAuthConfig.GETProblem, OAuthConfig.APP_METHOD_POST, dicParm);
            // The reply must be a JSON string literal; an empty string means no note has been
            // saved for this category.
            var note = JsonConvert.DeserializeObject<string>(reply);
            if (note.Equals(""))
            {
                txtNodes.Text = info;
                txtNodes.ForeColor = System.Drawing.Color.FromArgb(182, 182, 182);
            }
            else
            {
                txtNodes.Text = note;
            }
        }
    }
}
