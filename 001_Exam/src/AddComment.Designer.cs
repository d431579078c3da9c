namespace Exam
{
    partial class AddComment
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtContent = new Paway.Windows.Forms.QQTextBoxEx();
            this.btnAdd = new Gdu.WinFormUI.GMButton();
            this.labMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtContent
            // 
            this.txtContent.BackColor = System.Drawing.Color.FromArgb(243, 249, 252);
            this.txtContent.Icon = null;
            this.txtContent.IconIsButton = false;
            this.txtContent.IsPasswordChat = '\0';
            this.txtContent.IsSystemPasswordChar = false;
            this.txtContent.Location = new System.Drawing.Point(26, 50);
            this.txtContent.MaxLength = 32767;
            this.txtContent.MinimumSize = new System.Drawing.Size(20, 24);
            this.txtContent.Multiline = true;
            this.txtContent.ReadOnly = false;
            this.txtContent.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtContent.Size = new System.Drawing.Size(350, 184);
            this.txtContent.TabIndex = 5;
            this.txtContent.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtContent.WaterColor = System.Drawing.Color.DarkGray;
            this.txtContent.WaterText = "";
            this.txtContent.WordWrap = true;
            // 
            // btnAdd
            // 
            this.btnAdd.ForeImage = null;
            this.btnAdd.ForeImageSize = new System.Drawing.Size(0, 0);
            this.btnAdd.ForePathAlign = default(Gdu.WinFormUI.ButtonImageAlignment);
            this.btnAdd.ForePathGetter = null;
            this.btnAdd.ForePathSize = new System.Drawing.Size(0, 0);
            this.btnAdd.Image = null;
            this.btnAdd.Location = new System.Drawing.Point(163, 256);
            this.btnAdd.Size = new System.Drawing.Size(64, 29);
            this.btnAdd.SpaceBetweenPathAndText = 0;
            this.btnAdd.TabIndex = 1;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // labMessage
            // 
            this.labMessage.AutoSize = true;
            this.labMessage.Location = new System.Drawing.Point(131, 237);
            this.labMessage.Size = new System.Drawing.Size(0, 12);
            this.labMessage.TabIndex = 2;
            // 
            // AddComment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(416, 327);
            this.Controls.Add(this.labMessage);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.txtContent);
            this.Load += new System.EventHandler(this.AddComment_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Paway.Windows.Forms.QQTextBoxEx txtContent;
        private Gdu.WinFormUI.GMButton btnAdd;
        private System.Windows.Forms.Label labMessage;
    }
}
