/*
 * Borderless loading window whose own background colour is set as the TransparencyKey, so that
 * colour shows through and the rolling bar stands out. PublicFunction.ControlsRoll is applied to
 * the bar when the form loads.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Exam.App_Code;

namespace Exam
{
    public partial class LoadFrm : Form
    {
        public LoadFrm(Size size, Point p)
        {
            InitializeComponent();
            this.Text = "正在加载数据，请稍后。。"; 
            this.FormBorderStyle = FormBorderStyle.None;
            this.TransparencyKey = this.BackColor;

            this.ShowIcon = false;
            this.ShowInTaskbar = false;


            // Manual start position is what lets the passed Location take effect, so a caller can
            // place the window over a given area at a given size.
            this.StartPosition = FormStartPosition.Manual;
            this.Size = size;
            this.Location = p;

        }

        public LoadFrm()
        {
            InitializeComponent();
            this.Text = "正在加载数据，请稍后。。"; 
            this.FormBorderStyle = FormBorderStyle.None;
            this.TransparencyKey = this.BackColor;

            this.ShowIcon = false;

        }

        
        private void LoadFrm_Load(object sender, EventArgs e)
        {
            PublicFunction.ControlsRoll(gmRollingBar1);

        }

       
        public void Start()
        {
        }


    }
}
