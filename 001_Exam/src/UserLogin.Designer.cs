using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace Exam
{
    partial class UserLogin
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Exam.Controls.PanelEx panelEx1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private Gdu.WinFormUI.GMButton btnLogin;
        private Gdu.WinFormUI.GMCheckBox cbAutoLogin;
        private Gdu.WinFormUI.GMCheckBox cbRemember;
        private System.Windows.Forms.LinkLabel LlabGetPassword;
        private System.Windows.Forms.LinkLabel LlabRegister;
        private Paway.Windows.Forms.QQTextBoxEx txtPassword;
        private Gdu.WinFormUI.GMComboBox cbUserName;
        private System.Windows.Forms.Label labMessage;
        private Gdu.WinFormUI.GMRollingBar gmRollingBar1;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserLogin));
            this.panelEx1 = new Exam.Controls.PanelEx();
            this.gmRollingBar1 = new Gdu.WinFormUI.GMRollingBar();
            this.labMessage = new System.Windows.Forms.Label();
            this.cbUserName = new Gdu.WinFormUI.GMComboBox();
            this.txtPassword = new Paway.Windows.Forms.QQTextBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnLogin = new Gdu.WinFormUI.GMButton();
            this.cbAutoLogin = new Gdu.WinFormUI.GMCheckBox();
            this.cbRemember = new Gdu.WinFormUI.GMCheckBox();
            this.LlabGetPassword = new System.Windows.Forms.LinkLabel();
            this.LlabRegister = new System.Windows.Forms.LinkLabel();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.BackColor = System.Drawing.Color.Transparent;
            this.panelEx1.BaseColor = System.Drawing.Color.White;
            this.panelEx1.BorderColor = System.Drawing.Color.White;
            this.panelEx1.Controls.Add(this.gmRollingBar1);
            this.panelEx1.Controls.Add(this.labMessage);
            this.panelEx1.Controls.Add(this.cbUserName);
            this.panelEx1.Controls.Add(this.txtPassword);
            this.panelEx1.Controls.Add(this.label2);
            this.panelEx1.Controls.Add(this.label1);
            this.panelEx1.Controls.Add(this.btnLogin);
            this.panelEx1.Controls.Add(this.cbAutoLogin);
            this.panelEx1.Controls.Add(this.cbRemember);
            this.panelEx1.Controls.Add(this.LlabGetPassword);
            this.panelEx1.Controls.Add(this.LlabRegister);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(6, 34);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(196, 311);
            this.panelEx1.TabIndex = 9;
            // 
            // gmRollingBar1
            // 
            this.gmRollingBar1.Location = new System.Drawing.Point(55, 152);
            this.gmRollingBar1.Name = "gmRollingBar1";
            this.gmRollingBar1.Size = new System.Drawing.Size(75, 23);
            this.gmRollingBar1.TabIndex = 22;
            this.gmRollingBar1.TabStop = false;
            this.gmRollingBar1.XTheme = null;
            // 
            // labMessage
            // 
            this.labMessage.AutoSize = true;
            this.labMessage.Location = new System.Drawing.Point(126, 142);
            this.labMessage.Name = "labMessage";
            this.labMessage.Size = new System.Drawing.Size(0, 12);
            this.labMessage.TabIndex = 21;
            // 
            // cbUserName
            // 
            this.cbUserName.DrawFocusRect = false;
            this.cbUserName.DropDownResizable = false;
            this.cbUserName.HotTrackItems = true;
            this.cbUserName.ItemDrawMode = Gdu.WinFormUI.ListDrawMode.Owner;
            this.cbUserName.ItemHeight = 18;
            this.cbUserName.Location = new System.Drawing.Point(66, 34);
            this.cbUserName.Name = "cbUserName";
            this.cbUserName.SelectedIndex = -1;
            this.cbUserName.Size = new System.Drawing.Size(227, 23);
            this.cbUserName.TabIndex = 20;
            this.cbUserName.Text = null;
            this.cbUserName.SelectedIndexChanged += new System.EventHandler(this.cbUserName_SelectedIndexChanged);
            // 
            // txtPassword
            // 
            this.txtPassword.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(249)))), ((int)(((byte)(252)))));
            this.txtPassword.Icon = null;
            this.txtPassword.IconIsButton = false;
            this.txtPassword.IsPasswordChat = '*';
            this.txtPassword.IsSystemPasswordChar = true;
            this.txtPassword.Lines = new string[] { "" };
            this.txtPassword.Location = new System.Drawing.Point(66, 74);
            this.txtPassword.MaxLength = 32767;
            this.txtPassword.MinimumSize = new System.Drawing.Size(20, 24);
            this.txtPassword.Multiline = false;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.ReadOnly = false;
            this.txtPassword.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtPassword.Size = new System.Drawing.Size(227, 24);
            this.txtPassword.TabIndex = 21;
            this.txtPassword.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtPassword.WaterColor = System.Drawing.Color.DarkGray;
            this.txtPassword.WaterText = "";
            this.txtPassword.WordWrap = true;
            this.txtPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPassword_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(25, 81);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 12);
            this.label2.TabIndex = 17;
            this.label2.Text = "密码：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 12);
            this.label1.TabIndex = 16;
            this.label1.Text = "帐户：";
            // 
            // btnLogin
            // 
            this.btnLogin.ForeImage = null;
            this.btnLogin.ForeImageSize = new System.Drawing.Size(0, 0);
            this.btnLogin.ForePathAlign = Gdu.WinFormUI.ButtonImageAlignment.RightCenter;
            this.btnLogin.ForePathGetter = null;
            this.btnLogin.ForePathSize = new System.Drawing.Size(0, 0);
            this.btnLogin.Image = null;
            this.btnLogin.Location = new System.Drawing.Point(144, 167);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(72, 29);
            this.btnLogin.SpaceBetweenPathAndText = 0;
            this.btnLogin.TabIndex = 0;
            this.btnLogin.Text = "登录";
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // cbAutoLogin
            // 
            this.cbAutoLogin.Image = null;
            this.cbAutoLogin.Location = new System.Drawing.Point(216, 108);
            this.cbAutoLogin.Name = "cbAutoLogin";
            this.cbAutoLogin.Size = new System.Drawing.Size(77, 21);
            this.cbAutoLogin.TabIndex = 14;
            this.cbAutoLogin.Text = "自动登录";
            this.cbAutoLogin.UseVisualStyleBackColor = true;
            this.cbAutoLogin.CheckedChanged += new System.EventHandler(this.cbAutoLogin_CheckedChanged);
            // 
            // cbRemember
            // 
            this.cbRemember.Checked = true;
            this.cbRemember.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbRemember.Image = null;
            this.cbRemember.Location = new System.Drawing.Point(66, 108);
            this.cbRemember.Name = "cbRemember";
            this.cbRemember.Size = new System.Drawing.Size(77, 21);
            this.cbRemember.TabIndex = 13;
            this.cbRemember.Text = "记住密码";
            this.cbRemember.UseVisualStyleBackColor = true;
            this.cbRemember.CheckedChanged += new System.EventHandler(this.cbRemember_CheckedChanged);
            // 
            // LlabGetPassword
            // 
            this.LlabGetPassword.AutoSize = true;
            this.LlabGetPassword.Location = new System.Drawing.Point(299, 81);
            this.LlabGetPassword.Name = "LlabGetPassword";
            this.LlabGetPassword.Size = new System.Drawing.Size(65, 12);
            this.LlabGetPassword.TabIndex = 12;
            this.LlabGetPassword.TabStop = true;
            this.LlabGetPassword.Text = "忘记密码？";
            this.LlabGetPassword.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LlabGetPassword_LinkClicked);
            // 
            // LlabRegister
            // 
            this.LlabRegister.AutoSize = true;
            this.LlabRegister.Location = new System.Drawing.Point(299, 40);
            this.LlabRegister.Name = "LlabRegister";
            this.LlabRegister.Size = new System.Drawing.Size(77, 12);
            this.LlabRegister.TabIndex = 11;
            this.LlabRegister.TabStop = true;
            this.LlabRegister.Text = "立即注册...";
            this.LlabRegister.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LlabRegister_LinkClicked);
            // 
            // UserLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::Exam.Properties.Resources.head;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(208, 351);
            this.Controls.Add(this.panelEx1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UserLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "用户登录";
            this.Load += new System.EventHandler(this.UserLogin_Load);
            this.Enter += new System.EventHandler(this.UserLogin_Enter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UserLogin_KeyDown);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
