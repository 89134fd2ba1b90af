/*
 * Drives the main form's rotating image panel, its usage statistics, its registration display and
 * its grid row numbers, and adds a set of static one-line wrappers over WinForms, threading and
 * app helpers. LoadImageList runs off the UI thread: it fills Thumbnails and LstUri once, then
 * marshals to ApplyImagesToPanel and advances ActiveIndex, so each call shifts the images one
 * slot. LastUpdate is shared by RefreshFastUrl and SendDailyOverflowStats, so either one setting
 * today's date stops a daily overflow send for that day. The wrappers take and return object and
 * cast inside, so a wrong argument type throws InvalidCastException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using IIS7;

namespace WellaDor
{
	public partial class Form00_Main : FWin
	{
		/// <summary>
		/// Refreshes the fast URL with argument 1 and stamps LastUpdate with the current time.
		/// </summary>
		private void RefreshFastUrl(object state)
		{
			NetHelper.get_FastUrl(1);
			this.LastUpdate = DateTime.Now;
		}

		private void SendOpenStatistics()
		{
			// Sleeps 3 seconds first, then polls IsLoading every 100 ms. The counter starts at 200
			// and breaks once below zero, so it waits about 201 polls, roughly 20 seconds, before
			// sending anyway.
			Thread.Sleep(3000);
			int retries = 200;
			while (!this.IsLoading)
			{
				Thread.Sleep(100);
				retries--;
				if (retries < 0)
				{
					break;
				}
			}
			Send_Statistics.SendData(StringTable.StringLookup.GetText2(21246) + GetStartTime().ToString(), StatisticsType.OpenApply, AppGlobals.Product_ID, this.LstCur.Count, true, true);
		}

		/// <summary>
		/// Sends at most once per calendar day, judged by the date part of LastUpdate. A LastUpdate
		/// of yesterday 23:59 lets the send happen; any time today returns early.
		/// </summary>
		private void SendDailyOverflowStats()
		{
			DateTime now = DateTime.Now;
			if (this.LastUpdate.Date == now.Date)
			{
				return;
			}
			Send_Statistics.SendData(StringTable.StringLookup.GetText2(21260) + GetStartTime().ToString(), StatisticsType.OverflowDay, AppGlobals.Product_ID, this.LstCur.Count, true, true);
			this.LastUpdate = DateTime.Now;
		}

		private void LoadImageList()
		{
			// The list is fetched only while Thumbnails is empty, so later calls skip the network
			// and only rotate what is already loaded.
			if (this.Thumbnails.Count < 1)
			{
				try
				{
					// With an empty result for argument 10, this triggers a refresh with argument
					// 1, then polls every 100 ms until a non-empty value comes back, with no retry
					// limit.
					if (NetHelper.get_FastUrl(10) == "")
					{
						NetHelper.get_FastUrl(1);
						string fastUrl;
						do
						{
							Thread.Sleep(100);
							fastUrl = NetHelper.get_FastUrl(10);
						}
						while (fastUrl == "");
					}
					List<Dictionary<string, Image>> imageList = NetHelper.get_Image_List();
					if (imageList == null)
					{
						return;
					}
					// Each dictionary pair adds one image and its key at the same position, so
					// Thumbnails[i] and LstUri[i] stay paired for ApplyImagesToPanel.
					foreach (Dictionary<string, Image> images in imageList)
					{
						foreach (KeyValuePair<string, Image> pair in images)
						{
							this.Thumbnails.Add(pair.Value);
							this.LstUri.Add(pair.Key);
						}
					}
				}
				catch (Exception ex)
				{
					AppGlobals.AppendAppLog(StringTable.StringLookup.GetText2(21274) + ex.Message, true);
				}
			}
			// Invoke blocks until the UI thread has applied the images, so ActiveIndex is raised
			// only after the panel shows the current rotation.
			base.Invoke(new MethodInvoker(this.ApplyImagesToPanel));
			this.ActiveIndex++;
			// Wraps the rotation counter back to 0 once it exceeds 5000.
			if (this.ActiveIndex > 5000)
			{
				this.ActiveIndex = 0;
			}
			// Clears the worker reference so another load can be started.
			this.workerThread = null;
		}

		private void ApplyImagesToPanel()
		{
			foreach (Control control in this.ContentPanel.Controls)
			{
				try
				{
					if (control is PictureBox)
					{
						// Slot number comes from the last two characters of the control name. For
						// "pic03" with ActiveIndex 4 and 10 thumbnails: 03 - 1 + 4 = 6, and 6 % 10
						// = 6. With no thumbnails the modulo divides by zero, and the catch below
						// logs that for each control.
						int index = (int.Parse(control.Name.Substring(control.Name.Length - 2)) - 1 + this.ActiveIndex) % this.Thumbnails.Count;
						control.BackgroundImage = this.Thumbnails[index];
						// Uses the same index as the image, so each picture links to its own URI.
						SetImageLink(control, this.LstUri[index]);
					}
				}
				catch (Exception ex)
				{
					AppGlobals.AppendAppLog(StringTable.StringLookup.GetText2(21292) + ex.Message, true);
				}
			}
		}

		private void UpdateCountLabel()
		{
			this.ProgressLabel.Text = StringTable.StringLookup.GetText2(21310) + this.LstCur.Count.ToString() + StringTable.StringLookup.GetText2(21324);
		}

		private void NumberGridRows()
		{
			for (int i = 0; i < this.siteGrid.Rows.Count; i++)
			{
				// Parses the same resource setting again for each row before applying it to the
				// header cell.
				ApplyHeaderCellSetting(this.siteGrid.Rows[i].HeaderCell, ParseHeaderSetting(StringTable.StringLookup.GetText2(21332)));
				// Row headers show 1-based numbers, so row 0 displays "1".
				this.siteGrid.Rows[i].HeaderCell.Value = (i + 1).ToString();
			}
		}

		private void RefreshRegState()
		{
			// The notice dialog's button text is always overwritten by the if/else below, so only
			// the dialog itself comes from this branch.
			if (AppLimits.AccountStore.NeedsNotice)
			{
				MessageDialog.ShowOk(StringTable.StringLookup.GetText2(21342), StringTable.StringLookup.GetText2(21354), null);
				this.ButtonAccount.Text = StringTable.StringLookup.GetText2(18416);
			}
			// Shows the panel when the user is authorized or a notice is pending.
			// CheckAuthorization is called again below for the button text.
			bool showPanel = CheckAuthorization() || AppLimits.AccountStore.NeedsNotice;
			this.RegStatePanel.Visible = showPanel;
			if (CheckAuthorization())
			{
				this.ButtonAccount.Text = StringTable.StringLookup.GetText2(18408);
			}
			else
			{
				this.ButtonAccount.Text = StringTable.StringLookup.GetText2(18416);
			}
			SetRegState(this.RegStatePanel, AppLimits.AccountStore.GetRegStateValue(), AppLimits.AccountStore.GetRegStateDetail());
		}

		/// <summary>
		/// Instance holds the single main form; a null value means it has not been created.
		/// </summary>
		internal static bool IsInstanceNull()
		{
			return Form00_Main.Instance == null;
		}

		internal static Form00_Main GetInstance()
		{
			return Form00_Main.Instance;
		}

		internal static object GetStartupPath()
		{
			return Application.StartupPath;
		}

		internal static object ConcatStrings(object first, object second)
		{
			return string.Concat((string)first, (string)second);
		}

		internal static void AddFormLoadHandler(object form, object handler)
		{
			((Form)form).Load += (EventHandler)handler;
		}

		internal static void AddResizeEndHandler(object form, object handler)
		{
			((Form)form).ResizeEnd += (EventHandler)handler;
		}

		internal static void AddFormClosingHandler(object form, object handler)
		{
			((Form)form).FormClosing += (FormClosingEventHandler)handler;
		}

		internal static void StartThread(object thread)
		{
			((Thread)thread).Start();
		}

		internal static void SetControlText(object control, object text)
		{
			((Control)control).Text = (string)text;
		}

		internal static void AddSortedHandler(object grid, object handler)
		{
			((DataGridView)grid).Sorted += (EventHandler)handler;
		}

		internal static DateTime GetNow()
		{
			return DateTime.Now;
		}

		/// <summary>
		/// Returns later minus earlier, so swapping the arguments gives a negative span.
		/// </summary>
		internal static TimeSpan GetTimeDifference(DateTime later, DateTime earlier)
		{
			return later - earlier;
		}

		internal static object GetResourceString4(int id)
		{
			return StringTable.StringLookup.GetText2(id);
		}

		internal static object ConcatStringArray(object parts)
		{
			return string.Concat((string[])parts);
		}

		internal static int GetSiteCount(object sites)
		{
			return ((Collection<clsSite>)sites).Count;
		}

		/// <summary>
		/// Casts to the WinForms timer, so a System.Threading or System.Timers timer fails the
		/// cast.
		/// </summary>
		internal static void SetTimerEnabled(object timer, bool enabled)
		{
			((System.Windows.Forms.Timer)timer).Enabled = enabled;
		}

		internal static void SetControlVisible(object control, bool visible)
		{
			((Control)control).Visible = visible;
		}

		internal static void SetProgressValue(object progressBar, int value)
		{
			((ProgressBar)progressBar).Value = value;
		}

		internal static void SetProgressMaximum(object progressBar, int maximum)
		{
			((ProgressBar)progressBar).Maximum = maximum;
		}

		internal static object BeginInvokeOnControl(object control, object method)
		{
			// Queues the delegate on the control's UI thread and returns the IAsyncResult at once,
			// without waiting for it to run.
			return ((Control)control).BeginInvoke((Delegate)method);
		}

		/// <summary>
		/// Same effect as SetControlVisible.
		/// </summary>
		internal static void SetControlShown(object control, bool visible)
		{
			((Control)control).Visible = visible;
		}

		internal static object GetControlText(object control)
		{
			return ((Control)control).Text;
		}

		internal static object GetFormIcon(object form)
		{
			return ((Form)form).Icon;
		}

		internal static void ShowNotification(object title, object text, object icon, object onShow, object onClick, object onClose)
		{
			ClsNotify.ShowNotifyIcon((string)title, (string)text, (Icon)icon, (AsyncCallback)onShow, (AsyncCallback)onClick, (AsyncCallback)onClose);
		}

		internal static object GetPrimaryScreen()
		{
			return Screen.PrimaryScreen;
		}

		internal static Rectangle GetScreenBounds(object screen)
		{
			return ((Screen)screen).Bounds;
		}

		internal static void SetCancel(object args, bool cancel)
		{
			((CancelEventArgs)args).Cancel = cancel;
		}

		internal static void ExitApplication()
		{
			AppGlobals.ExitApp();
		}

		internal static void SetShowInTaskbar(object form, bool show)
		{
			((Form)form).ShowInTaskbar = show;
		}

		internal static FormWindowState GetWindowState(object form)
		{
			return ((Form)form).WindowState;
		}

		internal static void SetWindowState(object form, FormWindowState state)
		{
			((Form)form).WindowState = state;
		}

		internal static void BringControlToFront(object control)
		{
			((Control)control).BringToFront();
		}

		internal static void LoadSettings(object settings)
		{
			((clsSetting_ErrRepair)settings).Load();
		}

		internal static object GetColumn(object columns, int index)
		{
			return ((DataGridViewColumnCollection)columns)[index];
		}

		internal static void SetColumnSortMode(object column, DataGridViewColumnSortMode sortMode)
		{
			((DataGridViewColumn)column).SortMode = sortMode;
		}

		internal static object GetColumns(object grid)
		{
			return ((DataGridView)grid).Columns;
		}

		internal static object GetHelperInstance()
		{
			return IISHelper.Instance;
		}

		internal static object CombineDelegates(object first, object second)
		{
			// Delegate.Combine returns the other delegate when one argument is null.
			return Delegate.Combine((Delegate)first, (Delegate)second);
		}

		internal static void ClearColumns(object columns)
		{
			((DataGridViewColumnCollection)columns).Clear();
		}

		internal static int AddColumn(object columns, object column)
		{
			// Returns the index at which the column was added.
			return ((DataGridViewColumnCollection)columns).Add((DataGridViewColumn)column);
		}

		internal static void SetColumnDataProperty(object column, object propertyName)
		{
			((DataGridViewColumn)column).DataPropertyName = (string)propertyName;
		}

		internal static void SetDataSource(object grid, object dataSource)
		{
			((DataGridView)grid).DataSource = dataSource;
		}

		internal static object GetSiteName(object site)
		{
			return ((clsSite)site).Name;
		}

		internal static bool GetSiteState(object helper, object siteName)
		{
			return ((IISHelper)helper).GetState((string)siteName);
		}

		internal static void SetSiteState(object site, object state)
		{
			((clsSite)site).State = (string)state;
		}

		internal static bool MoveNextEnumerator(object enumerator)
		{
			return ((IEnumerator)enumerator).MoveNext();
		}

		internal static int GetControlWidth(object control)
		{
			return ((Control)control).Width;
		}

		internal static object GetControls(object control)
		{
			return ((Control)control).Controls;
		}

		internal static object GetArrangedEnumerator(object collection)
		{
			// The enumerator is meant to be driven with MoveNextEnumerator and read with
			// GetEnumeratorCurrent.
			return ((ArrangedElementCollection)collection).GetEnumerator();
		}

		internal static object GetEnumeratorCurrent(object enumerator)
		{
			return ((IEnumerator)enumerator).Current;
		}

		internal static int GetControlTop(object control)
		{
			return ((Control)control).Top;
		}

		internal static void SetControlTop(object control, int top)
		{
			((Control)control).Top = top;
		}

		internal static void SetBackgroundImageLayout(object control, ImageLayout layout)
		{
			((Control)control).BackgroundImageLayout = layout;
		}

		internal static void SetControlWidth(object control, int width)
		{
			((Control)control).Width = width;
		}

		internal static void SetControlHeight(object control, int height)
		{
			((Control)control).Height = height;
		}

		internal static object GetControlName(object control)
		{
			return ((Control)control).Name;
		}

		internal static int GetStringLength(object text)
		{
			return ((string)text).Length;
		}

		internal static object GetSubstring(object text, int startIndex)
		{
			return ((string)text).Substring(startIndex);
		}

		/// <summary>
		/// Same result as GetControlWidth.
		/// </summary>
		internal static int GetWidth(object control)
		{
			return ((Control)control).Width;
		}

		internal static void SetControlLeft(object control, int left)
		{
			((Control)control).Left = left;
		}

		internal static void DisposeObject(object disposable)
		{
			((IDisposable)disposable).Dispose();
		}

		/// <summary>
		/// A single shared settings instance is created when the class is first used.
		/// </summary>
		private static clsSetting_ErrRepair errRepairSettings = new clsSetting_ErrRepair();
	}
}
