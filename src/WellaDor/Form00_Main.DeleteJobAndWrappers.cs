using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IIS7;

namespace WellaDor
{
	public partial class Form00_Main : FWin
	{
		// The grid's first column, held while ConfigureColumns rebinds the grid.
		private DataGridViewColumn FirstColumn;
		// Links of the advert tiles, index for index with Thumbnails.
		private List<string> LstUri = new List<string>();
		// Has no place in the window; ControlEnabler switches it with the other buttons.
		private UcBtn ButtonImport = new UcBtn();

		private enum SelectionState
		{
			MostStart,
			MostStop,
			AllOn,
			MostOn
		}

		private sealed partial class ControlEnabler
		{
			public Form00_Main Owner;
			public bool IsActive;
		}

		private sealed partial class DeleteJob
		{
			public int Remaining;

			/// <summary>
			/// 删除网站: runs off the UI thread. Each ticked site and its pool are removed from
			/// IIS and the row from the list; the window is enabled again at the end and any
			/// failure is shown once.
			/// </summary>
			internal void Run()
			{
				foreach (clsSite site in Sites)
				{
					if (OwnerForm.IsClosing || OwnerForm.IsDisposed)
					{
						return;
					}
					string msg = "";
					if (OwnerForm.iisHelper.DeleteSite(site.Name, ref msg))
					{
						ProcessedCount++;
						OwnerForm.Invoke(new MethodInvoker(delegate() { OwnerForm.RemoveSite(site.Name); }));
					}
					else
					{
						ErrorCount++;
					}
					if (msg != "")
					{
						ReportText = ReportText + site.Name + msg + StringTable.StringLookup.GetText2(3598);
					}
					Remaining--;
					OwnerForm.PostToUiThread(SiteCount, SiteCount - Remaining, StringTable.StringLookup.GetText2(17682));
				}
				OwnerForm.PostToUiThread(0, 0, "");
				OwnerForm.RefreshWebCount();
				OwnerForm.SetBusyState(true);
				if (ErrorCount > 0)
				{
					OwnerForm.Invoke(new MethodInvoker(delegate() { MessageDialog.ShowOk(StringTable.StringLookup.GetText2(306), ReportText, OwnerForm); }));
				}
			}
		}

		#region 助手: account state for the window
		private static AppLimits.AccountStore.UiCallback HelperCallback;

		internal static void ForwardToHelper(AppLimits.AccountStore.UiCallback e)
		{
			HelperCallback = e;
		}

		// Shows the account state once the store has read its accounts.
		internal static void StartHelperService()
		{
			if (HelperCallback != null)
			{
				HelperCallback();
			}
		}

		internal static void IsHelperReady()
		{
			StartHelperService();
		}

		// 退出登录
		internal static void StopHelperService()
		{
			AppLimits.AccountStore.AdminName = "";
			AppLimits.AccountStore.UserName = "";
			StartHelperService();
		}

		// 登录: the sign-in window, then the state it left
		internal static void NotifyHelper(Form00_Main e)
		{
			new login().ShowDialog(e);
			StartHelperService();
		}
		#endregion

		internal static bool CheckAuthorization() => AppLimits.AccountStore.IsValid();

		internal static void SetRegState(iis7ServerManagementTools.iis7.UcRegState1 e, object f, object m) => e.Text = f + " " + m;

		// Reads the site names once off the UI thread, so IIS is connected before the first refresh.
		internal void LoadSitesInBackground(object state) => iisHelper.GetSitesString();

		private void RefreshGridRows() => NumberGridRows();

		private void RebindSiteGrid() => siteGrid.DataSource = LstCur;

		private void UpdateSiteSummary() => UpdateCountLabel();

		internal static void Show_TipMsg(Form00_Main e, string f) => e.InfoLabel.Text = f;

		internal static void SetImageLink(Control e, object f) => e.Tag = f;

		internal static object ParseHeaderSetting(string e) => new DataGridViewCellStyle { Format = e };

		internal static void ApplyHeaderCellSetting(DataGridViewRowHeaderCell e, object f) => e.Style = (DataGridViewCellStyle)f;

		internal static void CloseForm(Form00_Main e) => e.Close();

		internal static void ShowFormDialogOwned(object e, Form00_Main f) => ((Form)e).ShowDialog(f);

		internal static void ShowMessage(string e, object f) => MessageDialog.ShowOk((string)f, e, Instance);

		internal static void ShowMessageOnly(string e) => MessageDialog.ShowOk("", e, Instance);

		internal void SetSiteChecked(clsSite e, bool f) => e.Checked = f;

		internal static bool IsSiteChecked(clsSite e) => e.Checked;

		internal static object SiteToString(clsSite e) => e.ToString();

		internal static object CloneSite(clsSite e) => clsSite.Colne(e);

		internal static void CopySite(clsSite e, clsSite f) => e.Copy(f);

		internal static bool SiteIsEqual(clsSite e, clsSite f) => clsSite.IsEqual(e, f);

		internal static object GetSitePhysicalPath(clsSite e) => e.PhyPath;

		internal static int GetSiteListCount(List<clsSite> e) => e.Count;

		internal static bool CheckIisInstalled(Form00_Main e) => IISHelper.CheckIIS(e);

		internal static int GetIisVersion() => IISHelper.GetIISVersion();

		internal static bool IsW3svcRunning() => IISHelper.IsRunW3SVC();

		internal static void ResetHelper(object e) => ((IISHelper)e).ReSet();

		internal static object GetWebSettingInstance() => WebSetting.Instance;

		internal static bool GetAllowDelCurrent(object e) => ((WebSetting)e).allowDelCur;

		internal static bool GetAllowStopWeb(object e) => ((WebSetting)e).allowStopWeb;

		internal static void InvokeOnControl(Form00_Main e, MethodInvoker f) => e.Invoke(f);

		internal static void DelayMilliseconds(int e) => AppGlobals.DealyTime(e);

		internal static object FormatDate(DateTime e) => e.ToString("yyyyMMddHHmmss");

		internal static DateTime GetStartTime() => AppGlobals.StartTime;

		internal static object GetOsVersion() => OsInfo.OsInfoProvider.GetOsVersion();

		internal static object GetOsVersionString(object e) => e.ToString();

		internal static object GetHomeUrl() => NetHelper.url_home;

		internal static void StartProcess(object e) => Process.Start((string)e);

		internal static void CopyToClipboard(string e) => Clipboard.SetText(e);

		internal static Keys GetModifierKeys() => Control.ModifierKeys;

		internal static void EndGridEdit(DataGridView e) => e.EndEdit();

		internal static object GetGridRows(DataGridView e) => e.Rows;

		internal static int GetGridRowCount(object e) => ((DataGridViewRowCollection)e).Count;

		internal static object GetGridRowAt(object e, int f) => ((DataGridViewRowCollection)e)[f];

		internal static object GetRowDataItem(object e) => ((DataGridViewRow)e).DataBoundItem;

		internal static object GetBandDefaultCellStyle(object e) => ((DataGridViewBand)e).DefaultCellStyle;

		internal static void SetCellStyleBackColor(object e, Color f) => ((DataGridViewCellStyle)e).BackColor = f;

		internal static object GetSelectedRows(DataGridView e) => e.SelectedRows;

		internal static int GetBaseCollectionCount(object e) => ((System.Windows.Forms.BaseCollection)e).Count;

		internal static object GetSelectedRowAt(DataGridViewSelectedRowCollection e, int f) => e[f];

		internal static void SetGridHeaderBorderStyle(DataGridView e, DataGridViewHeaderBorderStyle f) => e.ColumnHeadersBorderStyle = f;

		internal static void SetGridHeaderDefaultStyle(DataGridView e, DataGridViewCellStyle f) => e.ColumnHeadersDefaultCellStyle = f;

		internal static object GetComboItems(ComboBox e) => e.Items;

		internal static void ClearComboItems(object e) => ((ComboBox.ObjectCollection)e).Clear();

		internal static bool ComboItemsContain(object e, object f) => ((ComboBox.ObjectCollection)e).Contains(f);

		internal static void AddComboItem(object e, object f) => ((ComboBox.ObjectCollection)e).Add(f);

		internal static void AddComboSelectionChanged(ComboBox e, EventHandler f) => e.SelectedIndexChanged += f;

		internal static void AddButtonEventHandler(UcBtn e, EventHandler f) => e.uMouseClick += f;

		internal static void SetButtonText(object e, object f) => ((UcBtn)e).TextString = (string)f;

		internal static void SetButtonToolTip(object e, object f) => ((UcBtn)e).ToolTipText = (string)f;

		internal static Color ColorFromRgb(int e, int f, int m) => Color.FromArgb(e, f, m);

		internal static Color GetBlackColor() => Color.Black;

		internal static Color GetWhiteColor4() => Color.White;

		internal static Color GetRedColor() => Color.Red;

		internal static Color GetYellowColor() => Color.Yellow;

		internal static Color GetTransparentColor() => Color.Transparent;

		internal static Color GetHighlightColor() => SystemColors.Highlight;

		internal static Color GetHighlightTextColor() => SystemColors.HighlightText;

		internal static object GetPictureCursor() => Cursors.Hand;

		internal static object GetManageLogoImage() => Properties.Resources.新iis7网站管理;

		internal static object GetSearchIcon() => Properties.Resources.搜索A;

		internal static object GetOpenIisMouseIcon() => Properties.Resources.打开iis鼠标;

		internal static object GetOpenIisNormalIcon() => Properties.Resources.打开iis正常;

		internal static object GetAddRemoveMouseAIcon() => Properties.Resources.添加删除鼠标A;

		internal static object GetAddRemoveMouseBIcon() => Properties.Resources.添加删除鼠标B;

		internal static object GetExportMouseIcon() => Properties.Resources.导出鼠标;

		internal static object GetExportNormalIcon() => Properties.Resources.导出正常;

		internal static object GetSelectAllMouseIcon() => Properties.Resources.全选反选鼠标;

		internal static object GetSelectAllNormalIcon() => Properties.Resources.全选反选正常;

		internal static object GetSiteManageIcon1() => Properties.Resources.网站管理1;

		internal static object GetSiteManageIconB() => Properties.Resources.网站管理B;

		internal static object GetOtherSettingsIcon() => Properties.Resources.其他设置1;

		internal static object GetErrorFixIcon1() => Properties.Resources.错误修改1;

		internal static object GetErrorFixIconB() => Properties.Resources.错误修改B;

		internal static object GetScheduleIcon1() => Properties.Resources.定时设置1;

		internal static object GetScheduleIconB() => Properties.Resources.定时设置B;

		internal static object GetUserIcon() => Properties.Resources.用户;

		internal static object GetExitMouseIcon() => Properties.Resources.彻底退出B1;
	}
}
