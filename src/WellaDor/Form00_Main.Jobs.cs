/*
 * Nested helper classes for the main form hold background site-list state and show progress and
 * limit messages. RefreshState walks a list of site names, looks each up through iisHelper, and
 * wraps the result with clsSite.Colne. It then adds the result to LstCur on the form's thread
 * through Invoke and posts progress with PostToUiThread. InvokeContext turns a message plus
 * current/total counts into progress-bar and footer-label updates, timed by the form's RunWatch.
 * StartupNotifier shows OK dialogs that quote the account store's trial and maximum site counts.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using IIS7;
using Microsoft.Web.Administration;

namespace WellaDor
{
	public partial class Form00_Main : FWin
	{
		private sealed class StartupNotifier
		{
			public static MethodInvoker FirstLimitNotice;
			public static MethodInvoker SecondLimitNotice;
			public static readonly StartupNotifier Instance = new StartupNotifier();

			internal void ShowFirstLimit()
			{
				// The site count from AppLimits.AccountStore.TrialSiteCount is formatted into the
				// text looked up under 18088's sibling key 17998.
				MessageDialog.ShowOk(StringTable.StringLookup.GetText2(306), string.Format(StringTable.StringLookup.GetText2(17998), AppLimits.AccountStore.TrialSiteCount), null);
			}

			internal void ShowSecondLimit()
			{
				MessageDialog.ShowOk(StringTable.StringLookup.GetText2(306), string.Format(StringTable.StringLookup.GetText2(18088), AppLimits.AccountStore.MaxSiteCount), null);
			}
		}

		private sealed class InvokeContext
		{
			public Form00_Main Owner;
			public int Total;
			public int Current;
			public string Message;

			internal void Run()
			{
				// A new Total starts a new run: Value is zeroed before Maximum changes, and
				// RunWatch restarts so elapsed time counts from this run.
				if (Owner.ScanProgressBar.Maximum != Total)
				{
					Owner.ScanProgressBar.Value = 0;
					Owner.ScanProgressBar.Maximum = Total;
					Owner.RunWatch.Restart();
				}
				// Current and Total both zero is the finished signal, which RefreshState sends
				// with PostToUiThread(0, 0, ""); it hides the footer and stops the watch.
				if (Current == Total && Current == 0)
				{
					Owner.ScanProgressBar.Value = 0;
					Owner.ScanProgressBar.Maximum = 0;
					Owner.FooterPanel.Visible = false;
					Owner.RunWatch.Stop();
				}
				else
				{
					Owner.FooterPanel.Visible = true;
				}
				// Current is clamped so Value never exceeds Maximum; for example, Total 5 with
				// Current 7 shows 5.
				if (Total < Current)
				{
					Current = Total;
				}
				Owner.ScanProgressBar.Value = Current;
				Owner.InfoLabel.Text = string.Concat(new string[]
				{
					Message,
					Current.ToString(),
					StringTable.StringLookup.GetText2(13642),
					Total.ToString(),
					StringTable.StringLookup.GetText2(37540),
					Owner.RunWatch.ElapsedMilliseconds.ToString(),
					StringTable.StringLookup.GetText2(37554)
				});
			}
		}

		private sealed class RefreshState
		{
			public Form00_Main Owner;
			public List<string> SiteNames;
			public int Index;
			public double LoadElapsed;
			public double CheckElapsed;
			public double UpdateElapsed;
			public List<string> TimingLog = new List<string>();

			internal void Run()
			{
				// IsLoading stays false while the loop runs and is set true only at the end; the
				// early returns leave it false and ThRefresh unchanged.
				Owner.IsLoading = false;
				Owner.iisHelper.ReSet();
				Stopwatch watch = new Stopwatch();
				foreach (string name in SiteNames)
				{
					// A fresh SiteAdder per name lets each Invoke carry its own Site.
					SiteAdder adder = new SiteAdder();
					adder.Parent = this;
					if (Owner.IsClosing)
					{
						return;
					}
					// Index advances before the lookup, so names with no site still count toward
					// the position even though no progress is posted for them.
					Index++;
					watch.Restart();
					Site site = Owner.iisHelper.GetSite(name);
					if (site == null)
					{
						continue;
					}
					adder.Site = clsSite.Colne(site);
					// All three timings read the same watch restarted per site, so they are
					// cumulative; for example, Load 12, Check 12, Update 40 ms.
					LoadElapsed = watch.ElapsedMilliseconds;
					if (Owner.IsDisposed)
					{
						return;
					}
					CheckElapsed = watch.ElapsedMilliseconds;
					// Invoke blocks until adder.Run has added the site to LstCur on the form's
					// thread.
					Owner.Invoke(new MethodInvoker(adder.Run));
					Owner.PostToUiThread(SiteNames.Count, Index, StringTable.StringLookup.GetText2(38164));
					Owner.RefreshWebCount();
					UpdateElapsed = watch.ElapsedMilliseconds;
					TimingLog.Add(string.Concat(new string[]
					{
						StringTable.StringLookup.GetText2(29894),
						LoadElapsed.ToString(),
						StringTable.StringLookup.GetText2(24),
						CheckElapsed.ToString(),
						StringTable.StringLookup.GetText2(24),
						UpdateElapsed.ToString()
					}));
				}
				Owner.PostToUiThread(0, 0, "");
				Owner.RefreshFwin();
				Owner.RefreshWebCount();
				Owner.ThRefresh = null;
				Owner.IsLoading = true;
			}
		}

		private sealed class SiteAdder
		{
			public clsSite Site;
			public RefreshState Parent;

			internal void Run()
			{
				Parent.Owner.LstCur.Add(Site);
			}
		}

		private sealed partial class DeleteJob
		{
			public Form00_Main OwnerForm;
			public List<clsSite> Sites;
			public int SiteCount;
			public int ProcessedCount;
			public string ReportText;
			public Stopwatch Watch;
			public int ErrorCount;
			public string FilterText;
		}
	}
}
