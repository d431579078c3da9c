using System;
using System.Drawing;
using System.Windows.Forms;

namespace Exam
{
    partial class LoadFrm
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
            this.gmRollingBar1 = new Gdu.WinFormUI.GMRollingBar();
            this.SuspendLayout();
            // 
            // gmRollingBar1
            // 
            this.gmRollingBar1.Location = new System.Drawing.Point(12, 12);
            this.gmRollingBar1.Name = "gmRollingBar1";
            this.gmRollingBar1.Size = new System.Drawing.Size(157, 105);
            this.gmRollingBar1.TabIndex = 0;
            this.gmRollingBar1.TabStop = false;
            this.gmRollingBar1.XTheme = null;
            // 
            // LoadFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(186, 127);
            this.Controls.Add(this.gmRollingBar1);
            this.Name = "LoadFrm";
            this.Text = "LoadFrm";
            this.Load += new System.EventHandler(this.LoadFrm_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private Gdu.WinFormUI.GMRollingBar gmRollingBar1;
    }
}
