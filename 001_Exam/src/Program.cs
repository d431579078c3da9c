using System;
using System.Windows.Forms;

namespace Exam
{
    internal static class Program
    {
        /// <summary>  
        /// 应用程序的主入口点。  
        /// </summary>  
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Runs UserLogin as the main form on the STA thread, so the application exits when
            // that form closes.
            Application.Run(new UserLogin(false));  //直接登录窗体
        }
    }
}
