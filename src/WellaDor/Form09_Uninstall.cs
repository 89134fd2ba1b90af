/*
 * Runs an uninstall window that, once the user confirms, removes the program's registry entries,
 * shortcuts and files. On load it finds other processes whose main-module product name matches
 * this application's and, with the user's consent, kills them. The start button hides the option
 * panel and calls UninstallFiles, which reads the install directory, deletes the registry subtree
 * and shortcuts, then either deletes files in-process (when either checkbox is ticked) or calls
 * RunCleanupScript. When the form closes after a finished uninstall, RunCleanupScript writes and
 * launches a hidden batch file shaped by the two checkbox states before the app exits.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace WellaDor
{
    /// <summary>
    /// 卸载快捷方式
    /// </summary>
    public class Form09_Uninstall : IIS7.FWin
    {

        /// <summary>
        /// Application.Run blocks until this form closes, so the caller resumes only after the
        /// uninstall window is gone.
        /// </summary>
        public static void RunUninstall()
        {
            Form09_Uninstall run_form = new Form09_Uninstall();
            System.Windows.Forms.Application.Run(run_form);
        }
        #region 变量
        private Label Label_Tip;
        private ProgressBar progressBar1;
        private CheckBox qxglrjcb;
        private Button btn_close;
        private Button button1;
        private Panel panel2;
        private TextBox txt_left;
        private TextBox txt_Argus;
        private PictureBox pictureBox1;
        private Panel panel1;
        private Button button3;
        private TextBox Txt_Msg;
        private Button button2;
        private CheckBox QingKong;
        #endregion

        /// <summary>
        /// Stays false until UninstallFiles completes. FormClosed checks it to decide whether
        /// the cleanup script runs.
        /// </summary>
        private bool _is_UnInstall_OK = false;  //记录是否为安装成功，成功则后续自动关闭
        private System.ComponentModel.IContainer components = null;
        public Form09_Uninstall()
        {
            InitializeComponent();
            // Reading MainModule throws for processes this one cannot inspect; the inner catch
            // skips those and keeps scanning.
            this.Load += (s, e) =>
            {
                try
                {
                    string product_name = System.Windows.Forms.Application.ProductName; //获取当前应用程序的名字
                    Process[] processes = Process.GetProcesses(); //得到进程列表
                    // The uninstaller shares the product name, so its own process is excluded to
                    // avoid killing itself.
                    int current_id = Process.GetCurrentProcess().Id;
                    System.Collections.Generic.List<Process> found = new System.Collections.Generic.List<Process>();
                    foreach (var prep in processes)
                    {
                        //排除当前进程
                        if (prep.Id == current_id) continue;
                        try
                        {
                            //判断属于，产品名相同则关闭程序
                            if (prep.MainModule.FileVersionInfo.ProductName == product_name)
                            {
                                found.Add(prep);
                            }
                        }
                        catch { }
                    }
                    // Example: two other instances found gives one prompt and two kills on Yes. If
                    // any Kill throws, the outer catch ends the loop silently and later processes
                    // keep running.
                    if (found.Count > 0)
                    {
                        DialogResult open = IIS7.MessageDialog.ShowYesNo("本程序需要关闭才可继续运行,现在强行关闭所有冲突程序?", "提示", this);
                        if (open == DialogResult.No)
                        {
                            Close();
                            IIS7.AppGlobals.ExitApp();
                            return;
                        }
                        // Every matching process is killed.
                        foreach (Process p in found)
                            p.Kill();
                    }

                }
                catch { }
            };
            // The cleanup script is started before ExitApp, because the script must be launched
            // while this process is still alive.
            this.FormClosed += (s, e) =>
            {
                if (!_is_UnInstall_OK)
                {
                    IIS7.AppGlobals.ExitApp();
                    return;
                }
                RunCleanupScript(qxglrjcb.Checked, QingKong.Checked);
                IIS7.AppGlobals.ExitApp();
            };
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            Close();//关闭窗口
        }
        /// <summary>
        /// 开始删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, EventArgs e)
        {
            // The option panel is swapped for the progress display before the synchronous work
            // starts on the UI thread.
            panel2.Visible = false;
            progressBar1.Visible = true;
            Label_Tip.Visible = true;
            UninstallFiles();
            
        }
        /// <summary>
        /// 卸载文件
        /// </summary>
        private void UninstallFiles()
        {
            string install_dir = "";
            txt_Argus.Visible = true;
            Label_Tip.Text = "正在读取卸载列表...";
            // Progress has three steps: 1 reading the registry, 2 removing shortcuts, 3 deleting
            // files.
            progressBar1.Maximum = 3;
            progressBar1.Value = 1;
            // The 32-bit registry view is forced, so a 64-bit process reads the same keys a 32-bit
            // one would.
            using (RegistryKey localKey = RegistryKey.OpenBaseKey(Form09_Install.RegBaseRootHive, RegistryView.Registry32))
            {
                RegistryKey key = localKey.OpenSubKey("SOFTWARE", true);
                if (key != null)
                {
                    RegistryKey root_key = key.OpenSubKey(Form09_Install.RegRoot, true);
                    if (root_key != null)
                    {
                        // The install path must be read before DeleteSubKeyTree removes it. A
                        // missing key or value throws, is swallowed, and install_dir stays empty.
                        try
                        {
                            //获取当时安装的路径
                            install_dir = root_key.OpenSubKey(Form09_Install.RegPath).GetValue(Form09_Install.RegItemDirName).ToString();
                        }
                        catch { }
                        try
                        {
                            root_key.DeleteSubKeyTree(Form09_Install.RegPath);//删除 本程序注册表信息
                        }
                        catch (Exception) { }
                        try
                        {
                            // The root key is removed only when no other subkeys remain under it.
                            if (root_key.SubKeyCount == 0) key.DeleteSubKey(Form09_Install.RegRoot);  //如果为空，彻底删除相关信息
                        }
                        catch { }
                    }
                }
            }
            // Fallback example: if AppFullName is C:\Apps\X\tool.exe, install_dir becomes
            // C:\Apps\X.
            if (install_dir == "")
            {
                install_dir = new DirectoryInfo(IIS7.AppGlobals.AppFullName).Parent.FullName;
            }

            IIS7.AppGlobals.DealyTime(1000); //卸载中
            Label_Tip.Text = "正在进行卸载";
            progressBar1.Value = 2;

            //删除快捷方式
            TryDeleteFile(IIS7.AppGlobals.GetDesktopShortcutPath());
            DeleteStartMenuFolder(Form09_Install.GetStartMenuShortcutPath());

            IIS7.AppGlobals.DealyTime(1000); //卸载中
            Label_Tip.Text = "正在进行卸载";
            progressBar1.Value = 3;
            // Only a ticked checkbox makes this method delete files itself; each box exempts one
            // class of files chosen by lookup strings.
            if (QingKong.Checked || qxglrjcb.Checked)
            {
                // GetFiles throws if install_dir does not exist. The exception is not caught here,
                // so _is_UnInstall_OK stays false and closing will not run the script.
                string[] dir_files = Directory.GetFiles(install_dir, StringTable.StringLookup.GetText2(2530), SearchOption.AllDirectories);
                foreach (string item in dir_files)
                {
                    if (item.ToLower().EndsWith(StringTable.StringLookup.GetText2(2540)) && qxglrjcb.Checked) continue;
                    if (item.ToLower().Contains(StringTable.StringLookup.GetText2(2552)) && QingKong.Checked) continue;
                    TryDeleteFile(item);
                }
                //删除空目录
                foreach (string dir in Directory.GetDirectories(install_dir))
                {
                    try
                    {
                        string[] dir_sub = Directory.GetFiles(dir, StringTable.StringLookup.GetText2(2530), SearchOption.AllDirectories);
                        if (dir_sub.Length == 0) Directory.Delete(dir);
                    }
                    catch { }
                }
            }
            else
            {
                // With neither box ticked nothing is deleted here. FormClosed later runs the
                // script a second time with both flags false.
                RunCleanupScript(true, false);
            }
            _is_UnInstall_OK = true;
            IIS7.Send_Statistics.SendData(StringTable.StringLookup.GetText2(2566), IIS7.StatisticsType.Uninstall, IIS7.AppGlobals.Product_ID, 0, true, true);
            // The result panel replaces the progress display; it shares almost the same position
            // as panel2.
            panel2.Visible = false;
            txt_Argus.Visible = false;
            Label_Tip.Visible = false;
            progressBar1.Visible = false;
            panel1.Visible = true;
        }

        /// <summary>
        /// A locked or protected file is skipped, so one failure does not stop the deletion loop.
        /// </summary>
        private void TryDeleteFile(string file_path)
        {
            try
            {
                System.IO.File.Delete(file_path);
            }
            catch { }
        }

        /// <summary>
        /// The shortcut folder is deleted recursively, then its parent too if no files sit directly
        /// in it. The parent's Delete is non-recursive and throws, caught, if subfolders remain.
        /// </summary>
        private void DeleteStartMenuFolder(string folder_path)
        {
            try
            {
                Directory.Delete(folder_path, true);
            }
            catch (Exception) { }
            try
            {
                string m_path = Directory.GetParent(folder_path).FullName;
                string[] dir = Directory.GetFiles(m_path);//判断这个路径是否为空
                if (dir.Count() < 1)
                {
                    Directory.Delete(m_path);
                }
            }
            catch { }
        }

        /// <summary>
        /// Writes a batch file in the parent of the startup folder, runs it hidden and does not
        /// wait, so it keeps running after this process exits.
        /// </summary>
        private void RunCleanupScript(bool state = false, bool is_explorer = false)
        {
            string startup_path = System.Windows.Forms.Application.StartupPath;
            string parent_path = Directory.GetParent(startup_path).FullName;
            // DateTime.Now.Ticks in the name gives each run its own file, so the two possible
            // calls per uninstall do not overwrite each other.
            string mBatName = (parent_path + StringTable.StringLookup.GetText2(2580) + DateTime.Now.Ticks.ToString() + StringTable.StringLookup.GetText2(2620))
                .Replace(StringTable.StringLookup.GetText2(472), StringTable.StringLookup.GetText2(454));
            StreamWriter writer = new StreamWriter(mBatName, false, Encoding.GetEncoding(StringTable.StringLookup.GetText2(2632)));
            // One line is written per subdirectory of the startup path. Example: state=true
            // excludes names matching either suffix; state=false with is_explorer=true excludes
            // only the first.
            foreach (string item in Directory.GetDirectories(startup_path))
            {
                if ((is_explorer || state) && item.Trim().ToLower().EndsWith(StringTable.StringLookup.GetText2(2648))) continue;
                if (state && item.Trim().ToLower().EndsWith(StringTable.StringLookup.GetText2(2664))) continue;
                writer.WriteLine(StringTable.StringLookup.GetText2(2676) + item + StringTable.StringLookup.GetText2(2692));
            }
            writer.WriteLine(StringTable.StringLookup.GetText2(2714));
            writer.WriteLine(StringTable.StringLookup.GetText2(2736));
            writer.WriteLine(StringTable.StringLookup.GetText2(2762) + startup_path + StringTable.StringLookup.GetText2(2786));
            writer.WriteLine(StringTable.StringLookup.GetText2(2794));
            writer.WriteLine(StringTable.StringLookup.GetText2(2816) + System.Windows.Forms.Application.ExecutablePath + StringTable.StringLookup.GetText2(2836));
            writer.WriteLine(StringTable.StringLookup.GetText2(2794));
            writer.WriteLine(StringTable.StringLookup.GetText2(2816) + System.Windows.Forms.Application.ExecutablePath + StringTable.StringLookup.GetText2(2836));
            writer.WriteLine(StringTable.StringLookup.GetText2(2848));
            // The script's own path is written into it, along with the startup path and, twice,
            // the executable path.
            writer.WriteLine(StringTable.StringLookup.GetText2(2880) + mBatName + StringTable.StringLookup.GetText2(2898));
            writer.WriteLine(StringTable.StringLookup.GetText2(2676) + startup_path + StringTable.StringLookup.GetText2(2914));
            writer.WriteLine(StringTable.StringLookup.GetText2(2714));
            writer.WriteLine(StringTable.StringLookup.GetText2(2944));
            writer.WriteLine(StringTable.StringLookup.GetText2(2956) + startup_path + StringTable.StringLookup.GetText2(2976));
            writer.Flush();
            writer.Close();

            // The working directory is the startup folder, and Process.Start returns at once.
            System.Diagnostics.ProcessStartInfo start = new ProcessStartInfo(mBatName);
            start.WindowStyle = ProcessWindowStyle.Hidden;  //隐藏窗口
            start.WorkingDirectory = startup_path;
            System.Diagnostics.Process.Start(start);
        }
        /// <summary>
        /// Opens the address through the shell, so the default handler for it is used.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(IIS7.NetHelper.url_Advice);
        }
        private void button3_Click(object sender, EventArgs e)
        {
            Close();
            IIS7.AppGlobals.ExitApp();
        }

        /// <summary>
        /// Disposes designer components, then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. panel2 (options) starts visible, while panel1 (result), progress and
        /// tip start hidden. qxglrjcb is checked by default and QingKong is not.
        /// </summary>
        private void InitializeComponent()
        {
            this.Label_Tip = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.qxglrjcb = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.btn_close = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txt_left = new System.Windows.Forms.TextBox();
            this.txt_Argus = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.Txt_Msg = new System.Windows.Forms.TextBox();
            this.QingKong = new System.Windows.Forms.CheckBox();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Label_Tip
            // 
            this.Label_Tip.AutoSize = true;
            this.Label_Tip.Location = new System.Drawing.Point(25, 209);
            this.Label_Tip.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label_Tip.Name = StringTable.StringLookup.GetText2(1988);
            this.Label_Tip.Size = new System.Drawing.Size(32, 16);
            this.Label_Tip.TabIndex = 27;
            this.Label_Tip.Text = StringTable.StringLookup.GetText2(2014);
            this.Label_Tip.Visible = false;
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(19, 229);
            this.progressBar1.Margin = new System.Windows.Forms.Padding(4);
            this.progressBar1.Name = StringTable.StringLookup.GetText2(2024);
            this.progressBar1.Size = new System.Drawing.Size(760, 64);
            this.progressBar1.TabIndex = 28;
            this.progressBar1.Visible = false;
            // 
            // qxglrjcb
            // 
            this.qxglrjcb.AutoSize = true;
            this.qxglrjcb.Checked = true;
            this.qxglrjcb.CheckState = System.Windows.Forms.CheckState.Checked;
            this.qxglrjcb.Location = new System.Drawing.Point(560, 180);
            this.qxglrjcb.Name = StringTable.StringLookup.GetText2(2990);
            this.qxglrjcb.Size = new System.Drawing.Size(91, 20);
            this.qxglrjcb.TabIndex = 29;
            this.qxglrjcb.Text = StringTable.StringLookup.GetText2(3018);
            this.qxglrjcb.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.Red;
            this.button1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 192, 0);
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Green;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 12F);
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(605, 267);
            this.button1.Margin = new System.Windows.Forms.Padding(4);
            this.button1.Name = StringTable.StringLookup.GetText2(1754);
            this.button1.Size = new System.Drawing.Size(69, 41);
            this.button1.TabIndex = 30;
            this.button1.Text = StringTable.StringLookup.GetText2(1774);
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btn_close
            // 
            this.btn_close.BackColor = System.Drawing.Color.FromArgb(99, 199, 129);
            this.btn_close.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 192, 0);
            this.btn_close.FlatAppearance.BorderSize = 0;
            this.btn_close.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Green;
            this.btn_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_close.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(188), 12F);
            this.btn_close.ForeColor = System.Drawing.Color.White;
            this.btn_close.Location = new System.Drawing.Point(4, 267);
            this.btn_close.Margin = new System.Windows.Forms.Padding(4);
            this.btn_close.Name = StringTable.StringLookup.GetText2(1714);
            this.btn_close.Size = new System.Drawing.Size(77, 41);
            this.btn_close.TabIndex = 31;
            this.btn_close.Text = StringTable.StringLookup.GetText2(3030);
            this.btn_close.UseVisualStyleBackColor = false;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.txt_left);
            this.panel2.Controls.Add(this.QingKong);
            this.panel2.Controls.Add(this.qxglrjcb);
            this.panel2.Controls.Add(this.btn_close);
            this.panel2.Controls.Add(this.button1);
            this.panel2.Location = new System.Drawing.Point(74, 52);
            this.panel2.Name = StringTable.StringLookup.GetText2(142);
            this.panel2.Size = new System.Drawing.Size(678, 312);
            this.panel2.TabIndex = 32;
            // 
            // txt_left
            // 
            this.txt_left.BackColor = System.Drawing.Color.FromArgb(44, 173, 78);
            this.txt_left.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_left.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(54), 14F);
            this.txt_left.ForeColor = System.Drawing.Color.White;
            this.txt_left.Location = new System.Drawing.Point(59, 22);
            this.txt_left.Multiline = true;
            this.txt_left.Name = StringTable.StringLookup.GetText2(3038);
            this.txt_left.Size = new System.Drawing.Size(602, 112);
            this.txt_left.TabIndex = 32;
            this.txt_left.Text = StringTable.StringLookup.GetText2(3058);
            // 
            // txt_Argus
            // 
            this.txt_Argus.BackColor = System.Drawing.Color.FromArgb(44, 173, 78);
            this.txt_Argus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_Argus.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(54), 14F);
            this.txt_Argus.ForeColor = System.Drawing.Color.White;
            this.txt_Argus.Location = new System.Drawing.Point(78, 103);
            this.txt_Argus.Multiline = true;
            this.txt_Argus.Name = StringTable.StringLookup.GetText2(3184);
            this.txt_Argus.Size = new System.Drawing.Size(657, 33);
            this.txt_Argus.TabIndex = 32;
            this.txt_Argus.Text = StringTable.StringLookup.GetText2(3212);
            this.txt_Argus.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::WellaDor.Properties.Resources.ByeIcon;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Location = new System.Drawing.Point(9, 41);
            this.pictureBox1.Name = StringTable.StringLookup.GetText2(2136);
            this.pictureBox1.Size = new System.Drawing.Size(643, 204);
            this.pictureBox1.TabIndex = 33;
            this.pictureBox1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.button3);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.Txt_Msg);
            this.panel1.Location = new System.Drawing.Point(73, 52);
            this.panel1.Name = StringTable.StringLookup.GetText2(3238);
            this.panel1.Size = new System.Drawing.Size(655, 298);
            this.panel1.TabIndex = 34;
            this.panel1.Visible = false;
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.Red;
            this.button2.ForeColor = System.Drawing.Color.Yellow;
            this.button2.Location = new System.Drawing.Point(9, 251);
            this.button2.Name = StringTable.StringLookup.GetText2(3254);
            this.button2.Size = new System.Drawing.Size(114, 44);
            this.button2.TabIndex = 35;
            this.button2.Text = StringTable.StringLookup.GetText2(3284);
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.BackColor = System.Drawing.Color.Transparent;
            this.button3.ForeColor = System.Drawing.Color.Red;
            this.button3.Location = new System.Drawing.Point(538, 248);
            this.button3.Name = StringTable.StringLookup.GetText2(3296);
            this.button3.Size = new System.Drawing.Size(114, 44);
            this.button3.TabIndex = 34;
            this.button3.Text = StringTable.StringLookup.GetText2(3322);
            this.button3.UseVisualStyleBackColor = false;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // Txt_Msg
            // 
            this.Txt_Msg.BackColor = System.Drawing.Color.FromArgb(44, 173, 78);
            this.Txt_Msg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Txt_Msg.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(54), 14F);
            this.Txt_Msg.ForeColor = System.Drawing.Color.White;
            this.Txt_Msg.Location = new System.Drawing.Point(18, 12);
            this.Txt_Msg.Multiline = true;
            this.Txt_Msg.Name = StringTable.StringLookup.GetText2(3330);
            this.Txt_Msg.Size = new System.Drawing.Size(625, 33);
            this.Txt_Msg.TabIndex = 32;
            this.Txt_Msg.Text = StringTable.StringLookup.GetText2(3350);
            // 
            // QingKong
            // 
            this.QingKong.AutoSize = true;
            this.QingKong.Location = new System.Drawing.Point(560, 140);
            this.QingKong.Name = StringTable.StringLookup.GetText2(3376);
            this.QingKong.Size = new System.Drawing.Size(91, 20);
            this.QingKong.TabIndex = 29;
            this.QingKong.Text = StringTable.StringLookup.GetText2(3406);
            this.QingKong.UseVisualStyleBackColor = true;
            // 
            // Form09_Uninstall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(804, 376);
            this.Controls.Add(this.Label_Tip);
            this.Controls.Add(this.txt_Argus);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.progressBar1);
            this.Font = new System.Drawing.Font(StringTable.StringLookup.GetText2(54), 12F);
            this.ForeColor = System.Drawing.Color.White;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = StringTable.StringLookup.GetText2(3418);
            this.ShowBorderLine = true;
            this.ShowClose = true;
            this.ShowMax = true;
            this.ShowMiddleLine = true;
            this.ShowMin = true;
            this.ShowTitle = true;
            this.ShowTitleHeight = 45;
            this.Text = StringTable.StringLookup.GetText2(3454);
            this.Controls.SetChildIndex(this.progressBar1, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.txt_Argus, 0);
            this.Controls.SetChildIndex(this.Label_Tip, 0);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
