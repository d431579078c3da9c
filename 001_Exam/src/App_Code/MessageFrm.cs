using System;
using System.Drawing;
using System.Windows.Forms;

namespace Exam.App_Code
{
    /// <summary>
    /// 消息提示框。三个按钮依次返回 OK、No、Cancel；标题为空的按钮不显示。
    /// Closing the box from its title bar also returns Cancel.
    /// </summary>
    public class MessageFrm : Form
    {
        /// <param name="title">窗口标题</param>
        /// <param name="text">提示内容</param>
        /// <param name="okText">返回 OK 的按钮标题</param>
        /// <param name="noText">返回 No 的按钮标题</param>
        /// <param name="cancelText">返回 Cancel 的按钮标题</param>
        /// <param name="topMost">是否置于所有窗口之上 (every caller passes false)</param>
        public MessageFrm(string title, string text, string okText, string noText, string cancelText, bool topMost)
        {
            this.Text = title;
            this.TopMost = topMost;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = this.MinimizeBox = this.ShowInTaskbar = false;

            Label lab = new Label { Text = text, AutoSize = true, Location = new Point(16, 20) };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40, Padding = new Padding(8, 6, 8, 0) };
            // Right to left, so the OK button ends up leftmost; tab order (and first focus) runs OK, No, Cancel.
            this.CancelButton = AddButton(buttons, cancelText, DialogResult.Cancel);
            AddButton(buttons, noText, DialogResult.No);
            this.AcceptButton = AddButton(buttons, okText, DialogResult.OK);
            this.Controls.Add(lab);
            this.Controls.Add(buttons);
            Size textSize = lab.PreferredSize;
            this.ClientSize = new Size(Math.Max(300, textSize.Width + 32), textSize.Height + 40 + buttons.Height);
        }

        private static Button AddButton(FlowLayoutPanel panel, string caption, DialogResult result)
        {
            if (string.IsNullOrEmpty(caption)) return null;
            Button btn = new Button { Text = caption, DialogResult = result, AutoSize = true, TabIndex = 3 - panel.Controls.Count };
            panel.Controls.Add(btn);
            return btn;
        }
    }
}
