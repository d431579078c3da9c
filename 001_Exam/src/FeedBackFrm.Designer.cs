namespace Exam
{
    partial class FeedBackFrm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FeedBackFrm));
            this.btnPOST = new Gdu.WinFormUI.GMButton();
            this.labMessage = new System.Windows.Forms.Label();
            this.txtContent = new Paway.Windows.Forms.QQTextBoxEx();
            this.SuspendLayout();
            // 
            // btnPOST
            // 
            this.btnPOST.ForeImage = null;
            this.btnPOST.ForeImageSize = new System.Drawing.Size(0, 0);
            this.btnPOST.ForePathAlign = Gdu.WinFormUI.ButtonImageAlignment.None;
            this.btnPOST.ForePathGetter = null;
            this.btnPOST.ForePathSize = new System.Drawing.Size(0, 0);
            this.btnPOST.Image = null;
            this.btnPOST.Location = new System.Drawing.Point(172, 239);
            this.btnPOST.Name = "btnPOST";
            this.btnPOST.Size = new System.Drawing.Size(64, 29);
            this.btnPOST.SpaceBetweenPathAndText = 0;
            this.btnPOST.TabIndex = 0;
            this.btnPOST.Text = "提交";
            this.btnPOST.UseVisualStyleBackColor = true;
            this.btnPOST.Click += new System.EventHandler(this.btnPOST_Click);
            // 
            // labMessage
            // 
            this.labMessage.AutoSize = true;
            this.labMessage.Location = new System.Drawing.Point(127, 214);
            this.labMessage.Name = "labMessage";
            this.labMessage.Size = new System.Drawing.Size(41, 12);
            this.labMessage.TabIndex = 1;
            this.labMessage.Text = "label1";
            // 
            // txtContent
            // 
            this.txtContent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(249)))), ((int)(((byte)(252)))));
            this.txtContent.Icon = null;
            this.txtContent.IconIsButton = false;
            this.txtContent.IsPasswordChat = '\0';
            this.txtContent.IsSystemPasswordChar = false;
            this.txtContent.Lines = new string[0];
            this.txtContent.Location = new System.Drawing.Point(20, 53);
            this.txtContent.MaxLength = 32767;
            this.txtContent.MinimumSize = new System.Drawing.Size(20, 24);
            this.txtContent.Multiline = true;
            this.txtContent.Name = "txtContent";
            this.txtContent.ReadOnly = false;
            this.txtContent.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtContent.Size = new System.Drawing.Size(357, 159);
            this.txtContent.TabIndex = 2;
            this.txtContent.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtContent.WaterColor = System.Drawing.Color.DarkGray;
            this.txtContent.WaterText = "";
            this.txtContent.WordWrap = true;
            // 
            // FeedBackFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(404, 301);
            this.Controls.Add(this.txtContent);
            this.Controls.Add(this.labMessage);
            this.Controls.Add(this.btnPOST);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FeedBackFrm";
            this.Text = "意见反馈";
            this.Load += new System.EventHandler(this.FeedBackFrm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private Gdu.WinFormUI.GMButton btnPOST;
        private System.Windows.Forms.Label labMessage;
        private Paway.Windows.Forms.QQTextBoxEx txtContent;
    }
}
