/*
 * The main window: it holds the bound list of sites, and the static Instance lets other threads
 * reach it until the form closes. The constructor wires the resize, load, sort and close handlers,
 * starts a background thread running LoadSitesInBackground, and registers ForExit as the exit
 * callback. Progress is shared through ProgressCount and CurrentProgress. PostToUiThread marshals
 * a new maximum onto the UI thread, BeginProgress resets both counters, and each UpdateTimer tick
 * copies ProgressCount into the bar until it reaches CurrentProgress. Closing hides the window to
 * the tray unless enClose or IsClosing is set; otherwise ForExit reports the run time and the
 * application exits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Management;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Threading;
using System.DirectoryServices;
using System.Reflection;
using System.ServiceProcess;
using System.Net.NetworkInformation;
using System.Linq;
using System.Net.Sockets;
using IIS7;

namespace WellaDor
{
	public partial class Form00_Main : FWin
	{

		/// <summary>
		/// Set in the constructor and cleared in HandleFormClosed. CurWebNumbers reads through it,
		/// so callers on other threads see null once the window has closed.
		/// </summary>
		public static Form00_Main Instance;
		public  SortableBindingList<clsSite> LstCur = new SortableBindingList<clsSite>();
		
		private IISHelper iisHelper = IISHelper.Instance;
		/// <summary>
		/// Steps done so far. Each UpdateTimer tick shows this value, and the timer stops once it
		/// is no longer below CurrentProgress.
		/// </summary>
		private int ProgressCount = 0;
		/// <summary>
		/// Target step count set by BeginProgress. UpdateProgressBar uses it as the bar's Maximum
		/// and as its stop condition.
		/// </summary>
		private int CurrentProgress = 0;
		private System.Windows.Forms.Timer UpdateTimer = new System.Windows.Forms.Timer();
		private Stopwatch RunWatch = new Stopwatch();
		private int IisVersion = 6;
		private DataGridViewColumn SortColumn = null;
		private string BaseTitle = Application.StartupPath + "";
		private double TotalSize ;
		private double DownloadedSize;
		private DateTime LastUpdate;
		private int ActiveIndex = 0;
		private List<Image> Thumbnails = new List<Image>();
		private List<string> PendingItems = new List<string>();
		private Thread workerThread = null;
		public Thread ThRefresh;
		private bool IsLoading = false;
		/// <summary>
		/// Once true, HandleFormClosing exits instead of hiding to the tray. It is set when the
		/// close starts near the bottom of the screen, or when the exit path runs.
		/// </summary>
		private bool IsClosing = false;
		private List<string> PendingPaths = new List<string>();
		private object CellValueOnEdit = null;
		private bool IsBusy = false;
		
		public int CurWebNumbers
		{
			get
			{
				// Counts the listed sites and those a filter has hidden in SiteBuffer through the
				// static Instance, so it throws once HandleFormClosed has set Instance to null.
				int CurWebNumbers = Form00_Main.Instance.LstCur.Count + Form00_Main.Instance.SiteBuffer.Count;
				return CurWebNumbers;
			}
		}

		private clsSite SelectedSite = null;
		private Process RunningProcess = null;

		private int SelectedRow = -1;
		private bool IsUpdating = false;
		private List<int> SelectedIndexes = new List<int>();

		private List<clsSite> SiteBuffer = new List<clsSite>();
		private int RetryCount = 0;
		private string CurrentFilter = "";
		private clsSite HoveredSite = null;
		private bool IsSigningIn = false;

		private IContainer Components = null;
		private PictureBox ToolsPicture;
		private PictureBox MinimizePicture;
		private PictureBox MaximizePicture;
		private Panel TitleBarPanel;
		private TextBox SearchTextBox;
		private DataGridView siteGrid;
		private Panel ContentPanel;
		private PictureBox ClosePicture;
		private PictureBox HomePicture;
		private PictureBox RefreshPicture;
		private PictureBox TogglePicture;
		private PictureBox DeletePicture;
		private PictureBox SettingsPicture;
		private PictureBox HelpPicture;
		private PictureBox AboutPicture;
		private ContextMenuStrip SiteGridMenu;
		private ToolStripMenuItem GridExportItem;
		private ToolStripMenuItem GridStartItem;
		private ToolStripMenuItem GridStopItem;
		private ToolStripSeparator TraySeparatorOne;
		private ToolStripSeparator TraySeparatorTwo;
		private ToolStripMenuItem GridDeleteItem;
		private PictureBox StartPicture;
		private ToolStripMenuItem GridCopySelectedItem;
		private System.Windows.Forms.Timer StartupTimer;
		private PictureBox StopPicture;
		private PictureBox BrowsePicture;
		private ToolStripMenuItem GridBrowseItem;
		private ToolStripMenuItem GridEditItem;
		private ToolStripMenuItem GridRefreshItem;
		private ToolStripSeparator GridSeparatorOne;
		private ToolStripMenuItem GridOpenFolderItem;
		private ToolStripMenuItem GridCheckSelectedItem;
		private Label TitleLabel;
		private ProgressBar ScanProgressBar;
		private System.Windows.Forms.Timer RefreshTimer;
		private Label ProgressLabel;
		private Label InfoLabel;
		private Panel FooterPanel;
		private System.Windows.Forms.Timer AnimationTimer;
		private UcBtn ButtonSelect;
		private UcBtn ButtonExportSites;
		private UcBtn ButtonOtherActions;
		private UcBtn ButtonOptions;
		private UcBtn ButtonErrorRepair;
		private UcBtn ButtonAddSites;
		private UcBtn ButtonScheduledTasks;
		private UcBtn ButtonSearch;
		private UcBtn ButtonAccount;
		private iis7ServerManagementTools.iis7.UcRegState1 RegStatePanel;
		private UcBtn ButtonExit;
		private Label VersionLabel;
		private Label StatusLabel;
		private UcBtn ButtonIisManager;
		private Label CountLabel;
		private ToolStripMenuItem GridCopyItem;
		private PictureBox SearchIconPicture;
		private ComboBox SiteCombo;
		private ContextMenuStrip FilterMenu;
		private ToolStripMenuItem ClearFilterItem;
		private ToolStripMenuItem GridCheckAllItem;
		private ToolStripMenuItem GridInvertItem;
		private ToolStripSeparator GridSeparatorTwo;
		private ToolStripSeparator GridSeparatorThree;
		private DataGridViewButtonColumn ActionButtonColumn;

		public Form00_Main()
		{
			Thread thread = default;

			InitializeComponent();
			// A Windows Forms timer starts disabled, so ticks only begin after BeginProgress or
			// PostToUiThread enables it.
			UpdateTimer.Tick += new EventHandler(UpdateProgressBar);
			IIS7.ClsNotify.CallBack_Exit =  new System.AsyncCallback(ForExit);
			AddFormLoadHandler(this, new EventHandler(ConfigureGrid));
			this.Resize += new EventHandler(HandleResize);
			AddResizeEndHandler(this, new EventHandler(HandleResizeEnd));
			AddFormClosingHandler(this, new FormClosingEventHandler(HandleFormClosing));
			FormClosed += new FormClosedEventHandler(HandleFormClosed);
			ShowTitle = false;
			thread = new Thread(new ParameterizedThreadStart(LoadSitesInBackground));
			StartThread(thread);
			AnimationTimer.Interval = 10000;
			Instance = this;
			enClose = false;
			SetControlText(VersionLabel, AppGlobals.VerSion);
			// Re-sorting the grid redraws its rows through RefreshGridRows.
			AddSortedHandler(siteGrid, new EventHandler(HandleGridDataChanged));
		}

		private void HandleGridDataChanged(object sender, EventArgs e)
		{
			RefreshGridRows();
		}

		public void ForExit(IAsyncResult ar)
		{
			string runTimeText = default;
			TimeSpan runTime = default;

			// The parts are joined without padding or separators. For example, a run of 1 day, 2
			// hours, 3 minutes and 4 seconds gives the digits 1, 2, 3, 4, each followed by its
			// day, hour, minute or second unit label.
			runTime = (DateTime.Now - AppGlobals.StartTime);
			string[] parts ={runTime.Days.ToString() ,"天" ,runTime.Hours.ToString() ,"时" , runTime.Minutes.ToString() , "分" ,runTime.Seconds.ToString() ,"秒"};
			runTimeText = string.Concat(parts);
			// Reports the run time together with the count of sites in LstCur. This runs both as
			// the exit callback and directly from HandleFormClosing, and ar is not read.
			IIS7.Send_Statistics.SendData("脚本运行："+runTimeText, IIS7.StatisticsType.CloseApply, IIS7.AppGlobals.Product_ID, GetSiteCount(LstCur), false, true);
		}

		private void HandleFormClosed(object sender, FormClosedEventArgs e)
		{
			//防止关闭窗口，还访问FORM的线程，
			Instance = null;
		}

		private void HandleResizeEnd(object sender, EventArgs e)
		{
			ConfigureGridColumns();
		}
		
		private void HandleResize(object sender, EventArgs e)
		{
			LayoutImages();
		}

		private void UpdateProgressBar(object sender, EventArgs e)
		{
			bool maximumDiffers;
			bool nothingLeft;

			// When the target is not above the steps done, the run is finished. The timer stops,
			// the bar hides, and both counters return to 0, so BeginProgress(0) hides the bar on
			// the first tick.
			nothingLeft = (CurrentProgress <= ProgressCount);
			if (nothingLeft)
			{
				SetTimerEnabled(UpdateTimer, false);
				SetControlVisible(ScanProgressBar, false);
				ProgressCount = 0;
				CurrentProgress = 0;
				return;
			}

			// The bar is rebuilt only when its Maximum differs from the target. For example, after
			// BeginProgress(10) leaves Maximum at 0, the first tick sets Value to 0 and Maximum to
			// 10, then shows ProgressCount.
			maximumDiffers = (ScanProgressBar.Maximum != CurrentProgress);
			if (maximumDiffers)
			{
				SetTimerEnabled(UpdateTimer, true);
				SetControlVisible(ScanProgressBar, true);
				SetProgressValue(ScanProgressBar, 0);
				SetProgressMaximum(ScanProgressBar, CurrentProgress);
			}

			SetProgressValue(ScanProgressBar, ProgressCount);
		}
		
		private void PostToUiThread(int MaxValue, int CurValue, string Tip = "")
		{
			// Skips posting once the form is disposed.
			if (IsDisposed)
				return;

			// The body runs later on the UI thread, so the bar and the timer are only touched
			// there. BeginProgress resets ProgressCount to 0 and CurrentProgress to MaxValue
			// before the maximum is applied.
			BeginInvokeOnControl(this, new MethodInvoker(delegate() {
				BeginProgress(MaxValue);
				ScanProgressBar.Maximum = MaxValue;
				if (CurValue == 0)
					ScanProgressBar.Value = 0;
				RefreshGridRows();
				if (Tip != "")
				{
					Show_TipMsg(this, Tip);
				}

				// Setting a ProgressBar Value outside 0..Maximum throws, so CurValue must lie
				// within 0..MaxValue. When it equals the maximum, only the timer is enabled.
				if (CurValue != this.ScanProgressBar.Maximum)
				{
					ScanProgressBar.Value = CurValue;

					SetControlVisible(ScanProgressBar, true);
					if (UpdateTimer.Enabled == false)
						UpdateTimer.Enabled = true;
				}
				else
				{
					SetTimerEnabled(UpdateTimer, true);
				}
			}));
		}

		/// <summary>
		/// Maximum is dropped to 0 so that, for any MaxValue above 0, the next tick sees Maximum
		/// differ from CurrentProgress and rebuilds the bar.
		/// </summary>
		private void BeginProgress(int MaxValue)
		{
			ProgressCount = 0;
			CurrentProgress = MaxValue;
			ScanProgressBar.Value = 0;
			ScanProgressBar.Maximum = 0;
			SetTimerEnabled(UpdateTimer, true);
			SetControlVisible(ScanProgressBar, true);
		}

		private void ShowTrayIcon()
		{
			SetControlShown(this, false);
			// The notification uses the form's text as both title and message. Double-click and
			// open both restore the window through ToNormal.
			ShowNotification(GetControlText(this), GetControlText(this), GetFormIcon(this), new AsyncCallback(NotifyDbClick), new AsyncCallback(NotifyClick), new AsyncCallback(NotifyOpen));
		}

		private void HandleFormClosing(object sender, FormClosingEventArgs e)
		{
			Point point = Cursor.Position;
			int y = point.Y;
			// A close starting within 80 pixels of the bottom of the primary screen counts as a
			// real exit. For example, on a 1080-pixel-high screen, a cursor at y = 1010 is past
			// 1000 and so exits.
			bool fromTaskbar = y > GetScreenBounds(GetPrimaryScreen()).Height - 80;
			if (fromTaskbar)
			{
				IsClosing = true;
			}

			// Hides to the tray unless enClose is set or IsClosing is already true.
			bool toTray = enClose ? false : !IsClosing;
			if (toTray)
			{
				ShowTrayIcon();
				// Cancelling the close keeps the form alive, so the tray callbacks can bring it
				// back later.
				SetCancel(e, true);
				SetControlShown(this, false);
				return;
			}

			// Any exception raised while reporting or exiting is swallowed, and the close is not
			// cancelled.
			try
			{
				IsClosing = true;
				ForExit(null);
				ExitApplication();
			}
			catch
			{
			}
		}

		public void ToNormal()
		{
			bool isMinimized;

			// Restores the window from the tray in order: first the taskbar entry and visibility,
			// then the Normal state if it was minimized, then bringing it to the front.
			SetShowInTaskbar(this, true);
			SetControlShown(this, true);
			isMinimized = GetWindowState(this) == FormWindowState.Minimized;
			if (isMinimized)
			{
				SetWindowState(this, FormWindowState.Normal);
			}
			ShowMax = true;
			IIS7.AppGlobals.DealyTime(50);
			BringControlToFront(this);
		}

        public void NotifyDbClick(IAsyncResult ar)
		{
			ToNormal();
		}

		/// <summary>
		/// A single click on the tray notification leaves the window as it is.
		/// </summary>
		public void NotifyClick(IAsyncResult ar)
		{
		}

		public void NotifyOpen(IAsyncResult ar)
		{
			ToNormal();
		}
		
		/// <summary>
		/// When raised as a load event, opens the add form through ShowAddForm.
		/// </summary>
		private void HandleLoad(object sender, EventArgs e)
		{
			ShowAddForm();
		}
		
	}
	
}
