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
			public string RunResult;
			public int FailCount;
			public int UpdatedCount;
			public int NewCount;
			public int RemovedCount;
			public int PendingCount;
			public int SkippedCount;
			public string PhysicalPath;
			public string NewName;
			public string ErrorText;
			public SiteBatch Context;

			/// <summary>
			/// Builds one summary dialog from the batch counters, then hides the progress display,
			/// refreshes the site list and resets the server helper, in that order.
			/// </summary>
			internal void RunAddSite() {
			string msgTitle = StringTable.StringLookup.GetText2(37862);
			string vpath = string.Format(StringTable.StringLookup.GetText2(37874), Context.Sites.Count, FailCount);

			if(UpdatedCount>0)
			{
			if(FailCount>0)
				msgTitle = StringTable.StringLookup.GetText2(37912);
			else
				msgTitle = StringTable.StringLookup.GetText2(37928);
			vpath += string.Format(StringTable.StringLookup.GetText2(37940), UpdatedCount);
			}
			if(NewCount>0) vpath += string.Format(StringTable.StringLookup.GetText2(37962), NewCount);
			if(RemovedCount>0) vpath += string.Format(StringTable.StringLookup.GetText2(37986), RemovedCount);
			if(PendingCount>0) vpath += string.Format(StringTable.StringLookup.GetText2(38010), PendingCount);
			if(SkippedCount>0) vpath += string.Format(StringTable.StringLookup.GetText2(38034), SkippedCount);

			// An empty string means no path to report; a null PhysicalPath would pass this test
			// and append nothing but the label.
			if(PhysicalPath!="")
			{
			// A path message replaces any title chosen above, so it wins over the failure title.
			if(UpdatedCount>0)
				msgTitle = StringTable.StringLookup.GetText2(38056);
			else
				msgTitle = StringTable.StringLookup.GetText2(38080);
			vpath += StringTable.StringLookup.GetText2(38098) + PhysicalPath;
			}
			if(NewName!="") vpath += StringTable.StringLookup.GetText2(3598) + NewName + StringTable.StringLookup.GetText2(38128);
			if(ErrorText!="") vpath += StringTable.StringLookup.GetText2(38134) + ErrorText;

			IIS7.MessageDialog.ShowOk(msgTitle, vpath, Context.Owner);
			Context.Owner.bottomPanel.Visible = false;
			Context.Owner.ownerForm.RefreshStart();
			IISHelper.Instance.ReSet();
			}
		}

		private sealed class SiteImportItem
		{
			public clsSite Site;
			public AddSiteFlow State;

			internal void AddSiteToList() {
			State.Context.Owner.ownerForm.LstCur.Add(Site);
			State.Context.Owner.ownerForm.RefreshWebCount();
			}

			/// <summary>
			/// Does the same as AddSiteToList: adds the site to the current list and recounts.
			/// </summary>
			internal void RefreshAfterAdd() {
			State.Context.Owner.ownerForm.LstCur.Add(Site);
			State.Context.Owner.ownerForm.RefreshWebCount();
			}
		}

		private sealed class DirectoryImportItem
		{
			public string SiteName;
			public AddSiteFlow State;

			/// <summary>
			/// An empty RunResult means success; any other text triggers exactly one retry, and the
			/// retry's result overwrites the first.
			/// </summary>
			internal void RunSiteLookup() {
			State.RunResult = State.Context.Owner.ownerForm.DoRunSite(SiteName);
			//失败时重试一次
			if(State.RunResult!="")
				State.RunResult = State.Context.Owner.ownerForm.DoRunSite(SiteName);
			}
		}

	}//End Class
}//End Namespace
