/*
 * Holds the state of a batch site-add run and reports it when the run ends. Each SiteImportItem or
 * SiteStartItem reaches the owner form through its State.Context, and each SiteStartItem writes
 * its result into that shared AddSiteFlow. ShowSummary builds the final message from the counters
 * and logs, shows it, hides the bottom panel, refreshes the owner form and resets the IIS helper.
 * Context must be set before any of these methods is called.
 */
using System;
using System.Windows.Forms;
using IIS7;

namespace WellaDor
{
	public partial class Form02_Add: FWin
	{
		private sealed partial class SiteBatch
		{
		}

		//批量添加站点的结果汇总
		private sealed class AddSiteFlow
		{
			/// <summary>
			/// Every StartSite call overwrites this field, so it keeps only the latest site's
			/// result; an empty string counts as success.
			/// </summary>
			public string RunResult;
			public int CreatedCount;
			public int FailedCount;
			public int ExistingCount;
			public int UnchangedCount;
			public int ChangedCount;
			public int StartFailedCount;
			public string FailureLog;
			public string ServiceNotice;
			public string StartErrors;
			public SiteBatch Context;

			/// <summary>
			/// The title starts as the default, switches to a partial or a total failure title when
			/// FailedCount is positive (CreatedCount 3 and FailedCount 2 gives the partial one),
			/// and is replaced again if FailureLog is non-empty.
			/// </summary>
			internal void ShowSummary() {
			string msgTitle = StringTable.StringLookup.GetText2(37862);
			string text = string.Format(StringTable.StringLookup.GetText2(37874), Context.Sites.Count, CreatedCount);

			if(FailedCount>0)
			{
			if(CreatedCount>0)
				msgTitle = StringTable.StringLookup.GetText2(37912);
			else
				msgTitle = StringTable.StringLookup.GetText2(37928);
			text += string.Format(StringTable.StringLookup.GetText2(37940), FailedCount);
			}
			// A count of zero adds no line.
			if(ExistingCount>0) text += string.Format(StringTable.StringLookup.GetText2(37962), ExistingCount);
			if(UnchangedCount>0) text += string.Format(StringTable.StringLookup.GetText2(37986), UnchangedCount);
			if(ChangedCount>0) text += string.Format(StringTable.StringLookup.GetText2(38010), ChangedCount);
			if(StartFailedCount>0) text += string.Format(StringTable.StringLookup.GetText2(38034), StartFailedCount);

			// An empty string means no failure to report; a null FailureLog would pass this test
			// and append nothing but the label.
			if(FailureLog!="")
			{
			// A failure list replaces any title chosen above, so it wins over the failure title.
			if(FailedCount>0)
				msgTitle = StringTable.StringLookup.GetText2(38056);
			else
				msgTitle = StringTable.StringLookup.GetText2(38080);
			text += StringTable.StringLookup.GetText2(38098) + FailureLog;
			}
			if(ServiceNotice!="") text += StringTable.StringLookup.GetText2(3598) + ServiceNotice + StringTable.StringLookup.GetText2(38128);
			if(StartErrors!="") text += StringTable.StringLookup.GetText2(38134) + StartErrors;

			// The dialog is owned by Context.Owner and runs before the panel is hidden and the
			// list refreshed.
			IIS7.MessageDialog.ShowOk(msgTitle, text, Context.Owner);
			Context.Owner.bottomPanel.Visible = false;
			Context.Owner.ownerForm.RefreshStart();
			IISHelper.Instance.ReSet();
			}
		}

		private sealed class SiteImportItem
		{
			public clsSite Site;
			public AddSiteFlow State;

			/// <summary>
			/// Adds Site to the owner form's current list and then recounts; RefreshAfterAdd runs
			/// the same two steps.
			/// </summary>
			internal void AddSiteToList() {
			State.Context.Owner.ownerForm.LstCur.Add(Site);
			State.Context.Owner.ownerForm.RefreshWebCount();
			}

			internal void RefreshAfterAdd() {
			State.Context.Owner.ownerForm.LstCur.Add(Site);
			State.Context.Owner.ownerForm.RefreshWebCount();
			}
		}

		private sealed class SiteStartItem
		{
			public string SiteName;
			public AddSiteFlow State;

			internal void StartSite() {
			// DoRunSite runs at most twice, and the second attempt's text replaces the first.
			State.RunResult = State.Context.Owner.ownerForm.DoRunSite(SiteName);
			//失败时重试一次
			if(State.RunResult!="")
				State.RunResult = State.Context.Owner.ownerForm.DoRunSite(SiteName);
			}
		}

	}//End Class
}//End Namespace
