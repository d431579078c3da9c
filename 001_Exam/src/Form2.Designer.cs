namespace Exam
{
    partial class Form2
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
            this.listViewEx1 = new Exam.Controls.ListViewEx();
            this.listView1 = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // listViewEx1
            // 
            this.listViewEx1.AlVScroll = null;
            this.listViewEx1.BackColor = System.Drawing.Color.Transparent;
            this.listViewEx1.BaseColor = System.Drawing.Color.White;
            this.listViewEx1.BorderColor = System.Drawing.Color.White;
            this.listViewEx1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewEx1.Location = new System.Drawing.Point(46, 204);
            this.listViewEx1.Name = "listViewEx1";
            this.listViewEx1.Size = new System.Drawing.Size(121, 97);
            this.listViewEx1.TabIndex = 0;
            this.listViewEx1.UseCompatibleStateImageBehavior = false;
            this.listViewEx1.VerticalScrollbar = false;
            this.listViewEx1.Click += new System.EventHandler(this.listViewEx1_Click);
            this.listViewEx1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listViewEx1_MouseClick);
            // 
            // listView1
            // 
            this.listView1.Location = new System.Drawing.Point(108, 91);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(121, 97);
            this.listView1.TabIndex = 1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.Click += new System.EventHandler(this.listView1_Click);
            this.listView1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseClick);
            this.listView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseUp);
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(396, 372);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.listViewEx1);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Form2";
            this.Padding = new System.Windows.Forms.Padding(3, 26, 3, 3);
            this.Text = "Form2";
            this.ResumeLayout(false);

        }

        private Exam.Controls.ListViewEx listViewEx1;
        private System.Windows.Forms.ListView listView1;
    }
}
