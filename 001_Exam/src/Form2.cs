/*
 * A MyDiyFrm-based form with two list views whose mouse events each show a message box: "0" for
 * Click, and "1" for MouseClick and MouseUp.
 */
using Exam.Controls;
using System;
using System.Windows.Forms;

namespace Exam
{
    public partial class Form2 : MyDiyFrm
    {

        public Form2()
        {
            
            InitializeComponent();
            // Chooses the Close option for the inherited SysButton once the controls are built.
            this.SysButton = Paway.Windows.Forms.ESysButton.Close;
        }

        private void listViewEx1_Click(object sender, EventArgs e)
        {
            MessageBox.Show("0");
        }

        private void listViewEx1_MouseClick(object sender, MouseEventArgs e)
        {
            MessageBox.Show("1");
        }

        private void listView1_Click(object sender, EventArgs e)
        {
            MessageBox.Show("0");
        }

        private void listView1_MouseClick(object sender, MouseEventArgs e)
        {
            MessageBox.Show("1");
        }

        private void listView1_MouseUp(object sender, MouseEventArgs e)
        {
            MessageBox.Show("1");
        }
    }
}
