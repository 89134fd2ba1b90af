/*
 * A Windows Forms window that lists IIS site and application pool names, shows a port value from
 * ReadRdpPort, runs command strings, and displays a run log chosen by date. The constructor sets
 * the static Instance to this form and writes a timestamped start entry. A timer tick fills the
 * port, both site combo boxes, the log date and the pool names, then starts a background thread
 * for SiteLoader.LoadSites. DoCmd splits a command string, runs each piece in turn through
 * RunCommand, and logs before and after. Every logging path ends in the static AddLog, which
 * appends to a file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
namespace WellaDor
{
	public partial class Form08_OhterAction : IIS7.FWin
	{
		/// <summary>
		/// Field setup runs before InitializeComponent, so basePath and both flags are set before
		/// any designer-wired handler can fire. The start message is logged here directly, not on
		/// Load.
		/// </summary>
		public Form08_OhterAction()
		{
			this.isClosing = false;
			this.isRefreshing = false;
			this.basePath = Application.StartupPath + StringTable.StringLookup.GetText2(3490);
			this.components = null;
			this.InitializeComponent();
			Form08_OhterAction.Instance = this;
			this.Load += this.OnFormLoad;
			this.FormClosing += this.OnFormClosing;
			this.OnStartLogged(null, null);
		}

		/// <summary>
		/// Only raises isClosing; closing itself is not cancelled.
		/// </summary>
		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			this.isClosing = true;
		}

		private void OnFormLoad(object sender, EventArgs e)
		{
			base.ResetFont(this);
		}

		private void OnStartLogged(object sender, EventArgs e)
		{
			Form08_OhterAction.AddLog(this, StringTable.StringLookup.GetText2(3526), true);
		}

		/// <summary>
		/// Appends to the existing items without clearing them first. If any names were added, it
		/// tries one preferred text, then a second one if that throws, and falls back to the first
		/// item only if both attempts fail.
		/// </summary>
		private void LoadAppPoolNames()
		{
			this.appPoolNameComboBox.Items.AddRange(IisCatalog.Names.GetAppPoolNames().ToArray<string>());
			if (this.appPoolNameComboBox.Items.Count > 0)
			{
				try
				{
					this.appPoolNameComboBox.Text = StringTable.StringLookup.GetText2(5036);
				}
				catch
				{
					try
					{
						this.appPoolNameComboBox.Text = StringTable.StringLookup.GetText2(5068);
					}
					catch
					{
						this.appPoolNameComboBox.SelectedIndex = 0;
					}
				}
			}
		}

		/// <summary>
		/// Disabling the timer first makes each enabling yield one refresh. Site loading is left to
		/// a separate thread so the UI-thread work above can finish first.
		/// </summary>
		private void OnRefreshTimerTick(object sender, EventArgs e)
		{
			this.refreshTimer.Enabled = false;
			string[] sitesString = new IIS7.IISHelper().GetSitesString().ToArray<string>();
			this.refreshTimer.Enabled = false;
			this.portNumericUpDown.Value = this.ReadRdpPort();
			this.isRefreshing = false;
			this.RefreshSiteLists();
			this.logDatePicker.Value = DateTime.Now;
			this.LoadAppPoolNames();
			Thread thread = new Thread(new ThreadStart(Form08_OhterAction.SiteLoadState.SiteLoader.LoadSites));
			thread.Start();
		}

		/// <summary>
		/// Both lists are cleared before one shared array is added to each, so repeated refreshes
		/// don't duplicate entries and the two lists hold the same names in the same order.
		/// </summary>
		private void RefreshSiteLists()
		{
			this.siteComboBox.Items.Clear();
			this.bindingSiteComboBox.Items.Clear();
			string[] siteNames = IisCatalog.Names.GetSiteNames().ToArray<string>();
			this.siteComboBox.Items.AddRange(siteNames);
			this.bindingSiteComboBox.Items.AddRange(siteNames);
		}

		private void EmptyHandler(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Returns at once; the restart runs on a new thread through RestartContext.Run, and fm may
		/// be null.
		/// </summary>
		public static void DoRestartRdp(Form08_OhterAction fm = null)
		{
			Form08_OhterAction.RestartContext context = new Form08_OhterAction.RestartContext();
			context.Form = fm;
			Thread thread = new Thread(new ThreadStart(context.Run));
			thread.Start();
		}

		/// <summary>
		/// Despite being an instance method, this writes to the same file as the static overload
		/// and does not touch logTextBox.
		/// </summary>
		public void AppendLog(string logtxt, bool AddTime = false)
		{
			Form08_OhterAction.AddLog(logtxt, AddTime);
		}

		/// <summary>
		/// Both branches end in the file-append overload. Only the null-form path swallows
		/// exceptions; with a form, any error reaches the caller.
		/// </summary>
		public static void AddLog(Form08_OhterAction fm, string logtxt, bool AddTime = false)
		{
			if (fm != null)
			{
				fm.AppendLog(logtxt, AddTime);
			}
			else
			{
				try
				{
					Form08_OhterAction.AddLog(logtxt, AddTime);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// With AddTime, the text is wrapped as formatted time, separator, text, trailing piece;
		/// the file name comes from the string table.
		/// </summary>
		public static void AddLog(string logtxt, bool AddTime = false)
		{
			if (AddTime)
			{
				DateTime dateTime = DateTime.Now;
				logtxt = dateTime.ToString(StringTable.StringLookup.GetText2(3550)) + StringTable.StringLookup.GetText2(3592) + logtxt + StringTable.StringLookup.GetText2(3598);
			}
			string text = StringTable.StringLookup.GetText2(3620);
			IIS7.AppGlobals.AppendFile(text, logtxt, null);
		}

		/// <summary>
		/// Unlike DoCmd, this disables the button directly, then hands the rest to
		/// CommandContext.Run on a new thread.
		/// </summary>
		public void DoCmdAsyn(string cmd, string StartText, string EndText, Form08_OhterAction fm = null, Button Btn = null)
		{
			Form08_OhterAction.CommandContext context = new Form08_OhterAction.CommandContext();
			context.Owner = this;
			context.Command = cmd;
			context.StartText = StartText;
			context.EndText = EndText;
			context.Form = fm;
			context.Button = Btn;
			if (context.Button != null)
			{
				context.Button.Enabled = false;
			}
			Thread thread = new Thread(new ThreadStart(context.Run));
			thread.Start();
		}

		/// <summary>
		/// Button changes and the closing message go through BeginInvoke, so this can run off the
		/// UI thread. The IsDisposed checks stop BeginInvoke from being called on a closed form,
		/// which would throw.
		/// </summary>
		public void DoCmd(string cmd, string StartText, string EndText, Form08_OhterAction fm = null, Button Btn = null)
		{
			Form08_OhterAction.ButtonContext context = new Form08_OhterAction.ButtonContext();
			context.Button = Btn;
			if (!base.IsDisposed && context.Button != null)
			{
				this.BeginInvoke(new MethodInvoker(context.DisableButton));
			}
			if (StartText != "")
			{
				Form08_OhterAction.AddLog(fm, StartText, true);
			}
			// Each character of the separator text splits the command, and empty pieces are
			// dropped. For example, "a", two separators, then "b" gives only "a" and "b".
			string[] commands = cmd.Split(StringTable.StringLookup.GetText2(3598).ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			foreach (string command in commands)
			{
				this.RunCommand(command);
			}
			if (EndText != "")
			{
				// The finish line carries its own prefix and time, so it is logged with AddTime
				// false to avoid a second timestamp.
				Form08_OhterAction.AddLog(fm, StringTable.StringLookup.GetText2(5098) + DateTime.Now.ToString(StringTable.StringLookup.GetText2(3550)) + StringTable.StringLookup.GetText2(3592) + EndText + StringTable.StringLookup.GetText2(5106), false);
			}
			// A null EndText still gets the end log line, because null is not equal to "". For the
			// message box it becomes "".
			string message = EndText;
			if (message == null)
			{
				message = "";
			}
			this.ShowOnUiThread(StringTable.StringLookup.GetText2(1440), message);
			if (!base.IsDisposed && context.Button != null)
			{
				this.BeginInvoke(new MethodInvoker(context.EnableButton));
			}
		}

		/// <summary>
		/// Same sequence as the overload above, but with no button handling and no closing message,
		/// so it has no UI-thread dependency apart from what RunCommand does.
		/// </summary>
		public void DoCmd(string cmd, string StartText, string EndText, Form08_OhterAction fm = null)
		{
			string[] commands = cmd.Split(StringTable.StringLookup.GetText2(3598).ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			if (StartText != "")
			{
				Form08_OhterAction.AddLog(fm, StartText, true);
			}
			foreach (string command in commands)
			{
				this.RunCommand(command);
			}
			if (EndText != "")
			{
				Form08_OhterAction.AddLog(fm, StringTable.StringLookup.GetText2(5098) + DateTime.Now.ToString(StringTable.StringLookup.GetText2(3550)) + StringTable.StringLookup.GetText2(3592) + EndText + StringTable.StringLookup.GetText2(5106), false);
			}
		}

		/// <summary>
		/// LogContext carries the title and text to the UI thread. Nothing is shown once the form
		/// is disposed.
		/// </summary>
		private void ShowOnUiThread(string title, string text)
		{
			Form08_OhterAction.LogContext context = new Form08_OhterAction.LogContext();
			context.Owner = this;
			context.Title = title;
			context.Text = text;
			if (!base.IsDisposed)
			{
				this.BeginInvoke(new MethodInvoker(context.Show));
			}
		}

		private void ShowRunLog(object sender, EventArgs e)
		{
			this.logTextBox.Text = IIS7.AppGlobals.GetRunLog(this.logDatePicker.Value);
		}

		/// <summary>
		/// Choosing a date reloads the log text for that date at once.
		/// </summary>
		private void OnLogDateChanged(object sender, EventArgs e)
		{
			this.ShowRunLog(this, EventArgs.Empty);
		}

		/// <summary>
		/// Set only by OnFormClosing.
		/// </summary>
		private bool isClosing;

		/// <summary>
		/// Cleared at the end of each timer refresh.
		/// </summary>
		private bool isRefreshing;

		private string basePath;

		private IContainer components;

		private RichTextBox logTextBox;

		private Label titleLabel;

		private DateTimePicker logDatePicker;

		private GroupBox logGroupBox;

		private System.Windows.Forms.Timer refreshTimer;

		private Button showLogButton;

		private Button nextDayButton;

		private Button prevDayButton;

		private Panel progressPanel;

		private ProgressBar progressBar;

		private Label progressLabel;

		private ContextMenuStrip contextMenu;

		private ToolStripMenuItem copyMenuItem;

		private TabControl mainTabControl;

		private TabPage siteTab;

		private TabPage appPoolTab;

		private TabPage logTab;

		private Button browseButton;

		private RadioButton radioSiteAll;

		private RadioButton radioSiteRunning;

		private RadioButton radioSiteStopped;

		private Button stopIisButton;

		private RadioButton radioPoolAll;

		private RadioButton radioPoolRunning;

		private RadioButton radioPoolStopped;

		private CheckBox autoRefreshCheckBox;

		private Button refreshSitesButton;

		private ComboBox siteComboBox;

		private TextBox siteNameTextBox;

		private TextBox physicalPathTextBox;

		private Label siteNameLabel;

		private Label pathLabel;

		private Label portLabel;

		private Button createSiteButton;

		private NumericUpDown portNumericUpDown;

		private Label intervalLabel;

		private Button applyPortButton;

		private TabPage poolTab;

		private RadioButton radioAnonymous;

		private Button saveButton;

		private RadioButton radioWindowsAuth;

		private GroupBox bindingGroupBox;

		private ComboBox bindingSiteComboBox;

		private TextBox bindingHostTextBox;

		private TextBox bindingPortTextBox;

		private Label hostLabel;

		private Label bindingLabel;

		private Label runtimeLabel;

		private Button deleteSiteButton;

		private ComboBox appPoolNameComboBox;

		private Label appPoolLabel;

		private GroupBox siteGroupBox;

		private Button bindingActionButton;

		private ToolTip toolTip;

		private Button stopAppPoolButton;

		private Button startAppPoolButton;

		private TabPage rdpTab;

		private TabPage settingsTab;

		private Button rdpRestartButton;

		private Button rdpConnectButton;

		private Button restartIisButton;

		private Button startIisButton;

		/// <summary>
		/// Holds the most recently constructed form.
		/// </summary>
		internal static Form08_OhterAction Instance;
	}
}
