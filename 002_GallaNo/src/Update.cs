/*
 * A borderless, transparent updater window. On load it takes an argument and a process id from the
 * command line and ends that process. It asks UpdateFunc.Update.CheckUpdate for a '|'-separated
 * string and downloads the package with HttpDownload on a background thread while the UI thread
 * keeps pumping messages. When the download is done, a "mix" package is offered as a link to run
 * the downloaded file itself. Any other type is unzipped into the startup folder, and the link
 * then starts Gkk.exe. Download callbacks move the progress bar and, through ControlsThreadLable,
 * the status label. With too few arguments the form just closes.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using Ionic.Zip;
using UpdateFunc;

namespace GallaNo
{
    /// <summary>
    /// 下载窗口
    /// </summary>
    public class Update : System.Windows.Forms.Form
    {

        /// <summary>
        /// 线程
        /// </summary>
        private Thread th = null;
        /// <summary>
        /// 构造
        /// </summary>
        public Update()
        {
            //
            // Windows窗体设计器支持所必需的
            //
            InitializeComponent();

            this.Text = "Update";
            this.FormBorderStyle = FormBorderStyle.None;
            // Any pixel painted in the back color becomes see-through, so only the progress ring
            // and the text show.
            this.TransparencyKey = this.BackColor;
            this.ShowIcon = false;
            labDownloadInfo.ForeColor = Color.FromArgb(122,122,122);
            // The form stays hidden until Update_Load decides there is work and calls Show.
            this.Hide();
        }

        /// <summary>
        /// 下载文件信息
        /// </summary>
        private sealed class DownloadPaths
        {
            /// <summary>
            /// Bare file name, cut from the last '/' of the package path.
            /// </summary>
            public string FileName;
            /// <summary>
            /// Folder ending in a backslash, so the file name can be appended directly.
            /// </summary>
            public string SavePath;
        }

        /// <summary>
        /// 控件委托 Label
        /// </summary>
        /// <param name="obj"></param>
        public delegate void DelegateHandler(object obj);
        /// <summary>
        /// 跨线程委托 Label
        /// </summary>
        /// <param name="obj"></param>
        public void ControlsThreadLable(object obj)
        {
            // BeginInvoke only posts the call and returns, so the lock is released before the
            // queued call runs on the UI thread and takes it again there.
            lock (labDownloadInfo)
            {
                //当调用者线程和拥有控件的线程不同的时候做跨线程调用  
                if (labDownloadInfo.InvokeRequired)
                {
                    //创建委托  
                    DelegateHandler handle = new DelegateHandler(ControlsThreadLable);
                    // 异步执行设置控件的值  
                    labDownloadInfo.BeginInvoke(handle, new object[] { obj });
                }
                else
                {
                    //调切到拥有控件的线程中,改变控件的值  
                    labDownloadInfo.Text = obj.ToString();
                    // AutoSize changes the label's width with its text, so it is centered again
                    // after every change.
                    labDownloadInfo.Location = new Point((this.Width - labDownloadInfo.Width) / 2, ProgressBarDownload.Height + labDownloadInfo.Height);
                }
            }
        }

        /// <summary>
        /// 程序载入运行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Update_Load(object sender, EventArgs e)
        {
            // Element 0 is the program path, so s[1] and s[2] are the first two user arguments.
            string[] s = Environment.GetCommandLineArgs();

            DownloadPaths sp = new DownloadPaths();
            sp.FileName = "";
            sp.SavePath = System.Windows.Forms.Application.StartupPath + @"\UpdateBuffer\";
            // On OS version 6.0 or later the buffer goes under LocalApplicationData. Substring(3)
            // drops a drive prefix such as "C:\", so a startup path of C:\Prog gives ...\Gkk +
            // "Prog\UpdateBuffer\", which is ...\GkkProg\UpdateBuffer\.
            Version version = new Version("6.0");
            if (!(Environment.OSVersion.Version.CompareTo(version) < 0))
            {
                sp.SavePath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Sovereit\Gkk" + sp.SavePath.Substring(3);
            }

            if (s.Length > 2)// 版本和客户端进程号两个参数
            {

                ProgressBarDownload.XTheme = new Gdu.WinFormUI.ThemeProgressBarSoftGreen();

                this.labDownloadInfo.Text = "";
                this.ProgressBarDownload.Location = new Point((this.Width - this.ProgressBarDownload.Width) / 2, 0);

                this.Show();
                string fullPath = s[1];
                string pid = s[2];

                // A non-numeric id throws from Convert, and an id with no running process throws
                // from GetProcessById. Neither is caught here.
                Process p = Process.GetProcessById(Convert.ToInt32(pid));
                p.Kill();

                HttpDownload df = new HttpDownload();

                UpdateFunc.Update update = new UpdateFunc.Update();
                // An empty string means there is no update or the check failed. Otherwise the
                // parts are base URL|package path|type, for example "base/|dir/a.zip|full", which
                // gives FileName "a.zip", type "full" and download address base/dir/a.zip. Fewer
                // than three parts throws IndexOutOfRangeException.
                string url = update.CheckUpdate(fullPath);
                if (url.Equals(""))// 没有更新或检查失败
                {
                    ControlsThreadLable("网络资源获取失败，请重新获取，或联系管理员!");
                    return;
                }

                string[] ufs = url.Split(new char[] { '|' });
                url = ufs[0];
                sp.FileName = ufs[1].Substring(ufs[1].LastIndexOf(@"/") + 1);

                FileInfo fif = new FileInfo(sp.SavePath + sp.FileName);  

                // An older copy is deleted so its bytes are not taken as an earlier, partial
                // download.
                if (fif.Exists)
                    fif.Delete();

                string updateType = ufs[2];

                // With an empty base URL no thread is created and th stays null, so the wait loop
                // below is skipped.
                if (!url.Equals(""))
                {

                    if (!Directory.Exists(sp.SavePath))
                        Directory.CreateDirectory(sp.SavePath);
                    df.OnRead += new HttpDownload.CompleteHandel(httpDownload_OnRead);
                    th = new Thread(new ThreadStart(delegate()
                    {

                        // As a background thread it does not keep the process alive if the window
                        // closes during the download.
                        Thread.CurrentThread.IsBackground = true;
                        try
                        {
                            // 分5块下载 (第三个参数是块数，5 为 RequestState 的默认块数)
                            df.DownLoad(url + ufs[1], sp.SavePath + sp.FileName, "5");
                        }
                        catch (Exception ex)// 地址无效、文件被占用或请求失败：提示，不结束程序
                        {
                            MessageBox.Show(ex.Message);
                        }
                        // Ends the thread itself, so the wait loop sees ThreadState.Stopped.
                        Thread.CurrentThread.Abort();

                        
                    }));
                    th.Start();
                }

                // Load runs on the UI thread. DoEvents lets the posted label updates and repaints
                // run, and the 100 ms sleep keeps the loop from spinning. A failed download still
                // falls through to the next step.
                while (th != null)// 没有下载地址时没有下载线程
                {
                    if (th.ThreadState == System.Threading.ThreadState.Stopped)
                    {
                        break;
                    }
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }

                // The Tag holds the path that llab_MouseClick starts when the link is clicked.
                if (updateType.Equals("mix"))
                {
                    labDownloadInfo.Visible = false;
                    labDownloadInfo.Text = "";
                    LinkLabel llab = new LinkLabel();
                    llab.Text = "点击升级！";
                    llab.AutoSize = true;
                    llab.LinkBehavior = LinkBehavior.HoverUnderline;
                    llab.MouseClick += new MouseEventHandler(llab_MouseClick);
                    llab.Tag = sp.SavePath + @"\" + sp.FileName;
                    Controls.Add(llab);
                    llab.Location = new Point((this.Width - llab.Width) / 2, labDownloadInfo.Location.Y);
                    Application.DoEvents();
                }
                else
                {
                    ControlsThreadLable("正在解压...");  
                    // The package is extracted over the startup folder with overwrite on. A
                    // download that failed or was cut short usually fails here and shows the
                    // damaged-archive message.
                    if (Decompression(sp.SavePath + sp.FileName, System.Windows.Forms.Application.StartupPath + @"\", true))
                    {
                        labDownloadInfo.Visible = false;
                        labDownloadInfo.Text = "";
                        LinkLabel llab = new LinkLabel();
                        llab.Text = "点击启动！";
                        llab.AutoSize = true;
                        llab.LinkBehavior = LinkBehavior.HoverUnderline;
                        llab.MouseClick += new MouseEventHandler(llab_MouseClick);
                        llab.Tag = Path.Combine(System.Windows.Forms.Application.StartupPath, "Gkk.exe");
                        Controls.Add(llab);
                        llab.Location = new Point((this.Width - llab.Width) / 2, labDownloadInfo.Location.Y);
                        Application.DoEvents();
                    }
                    else
                    {
                        ControlsThreadLable("压缩包损坏！");
                    }
                }
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// 启动LinkLabel点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void llab_MouseClick(object sender, MouseEventArgs e)
        {
            LinkLabel llab = (LinkLabel)sender;
            // Starts whatever path is in the Tag, either the downloaded package or Gkk.exe, and
            // then closes the updater.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(llab.Tag.ToString()) { WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal });
            this.Close();
        }

        /// <summary>
        /// 下载延时回调
        /// </summary>
        /// <param name="data"></param>
        private void httpDownload_OnRead(RequestState data)
        {
            // The bar gets whole kilobytes on every callback: 512000 of 1024000 bytes gives
            // 500/1000*100 = 50.
            this.ProgressBarDownload.Percentage = (int)(((double)(data.ReadLenght / 1024) / (double)(data.FileLength / 1024)) * 100);
            // The text line changes only when data.SpeedLength equals 1.
            if (data.SpeedLength == 1)
            {
                TimeSpan pass_DateTime_Now = DateTime.Now - data.StartTime;
                

                // Hours are folded into the minutes, so 1 h 5 min 7 s shows as 65:07. Days are
                // ignored.
                string leftTime = string.Format("已用时间{0:D2}:{1:D2}", (pass_DateTime_Now.Hours * 60 + pass_DateTime_Now.Minutes), (pass_DateTime_Now.Seconds));
                long except_left_size = data.FileLength - data.ReadLenght;

                if (data.Speed != 0)
                {
                    //剩余时间=未下载文件大小/当前下载速度 
                    long except_left_time = except_left_size / data.Speed;
                    long leftM = except_left_time / 60;
                    long leftS = except_left_time % 60;
                    leftTime += string.Format("   剩余时间: {0:D2}:{1:D2}", (leftM), (leftS));
                }
                else
                    leftTime += "   剩余时间: +++";
                ControlsThreadLable(leftTime + "    " + (data.Speed / 1024).ToString() + "KB/S");
            }
        }

        #region 解压

        /// <summary>
        /// 解压方法
        /// </summary>
        /// <param name="strZipPath">zip包完整路径</param>
        /// <param name="strUnZipPath">解压目录完整路径</param>
        /// <param name="overWrite">是否覆盖</param>
        /// <returns>操作成功／失败</returns>
        public static bool Decompression(string strZipPath, string strUnZipPath, bool overWrite)
        {
            try
            {
                Ionic.Zip.ReadOptions opt = new Ionic.Zip.ReadOptions();
                // Entry names are decoded with the system's ANSI code page instead of the library
                // default, so names that are not ASCII come out right.
                opt.Encoding = System.Text.Encoding.Default;
                using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(strZipPath, opt))
                {
                    foreach (Ionic.Zip.ZipEntry z in zip)
                    {

                        // With no target folder, the zip path up to its first '.' is used, so
                        // C:\a\pkg.zip extracts into C:\a\pkg.
                        if (string.IsNullOrEmpty(strUnZipPath))
                        {
                            strUnZipPath = strZipPath.Split('.').First();
                        }
                        if (overWrite)
                        {
                            // With overwrite on, an entry that fails to extract is skipped, and
                            // the method still returns true.
                            try
                            {
                                z.Extract(strUnZipPath, ExtractExistingFileAction.OverwriteSilently);
                            }
                            catch (Exception)
                            {

                                continue;
                            }
                        }
                        else
                        {
                            // Without overwrite, existing files are kept. Any extraction error
                            // goes to the outer catch and returns false.
                            z.Extract(strUnZipPath, ExtractExistingFileAction.DoNotOverwrite);
                        }

                    } return true;
                }
            }
            catch (Exception)
            {
                // Reaches here on a path that can't be read, a damaged archive or any other
                // failure.
                return false;
            }


        }
        #endregion

        #region 释放资源
        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components is null unless the designer added container-owned parts.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Gdu.WinFormUI.GMProgressBar ProgressBarDownload;
        private System.Windows.Forms.Label labDownloadInfo;

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.ProgressBarDownload = new Gdu.WinFormUI.GMProgressBar();
            this.labDownloadInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ProgressBarDownload
            // 
            this.ProgressBarDownload.Location = new System.Drawing.Point(47, 12);
            this.ProgressBarDownload.Name = "ProgressBarDownload";
            this.ProgressBarDownload.Shape = Gdu.WinFormUI.ProgressBarShapeStyle.FullCycle;
            this.ProgressBarDownload.Size = new System.Drawing.Size(182, 140);
            this.ProgressBarDownload.TabIndex = 0;
            this.ProgressBarDownload.TabStop = false;
            this.ProgressBarDownload.XTheme = null;
            // 
            // labDownloadInfo
            // 
            this.labDownloadInfo.AutoSize = true;
            this.labDownloadInfo.Location = new System.Drawing.Point(12, 155);
            this.labDownloadInfo.Name = "labDownloadInfo";
            this.labDownloadInfo.Size = new System.Drawing.Size(41, 12);
            this.labDownloadInfo.TabIndex = 1;
            this.labDownloadInfo.Text = "label1";
            // 
            // Update
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(433, 203);
            this.Controls.Add(this.labDownloadInfo);
            this.Controls.Add(this.ProgressBarDownload);
            this.Name = "Update";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Update";
            this.Load += new System.EventHandler(this.Update_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
