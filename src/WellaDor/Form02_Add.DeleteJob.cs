/*
 * Deletes a list of sites one at a time, keeps the owning form's site list and progress bar
 * current, then shows a summary dialog. Run walks the sites from last to first and counts each as
 * a success, skip or failure in a shared DeleteCounters. List removals and the final summary go
 * through Invoke. SiteEntry and DeleteCounters both reach the form through the job's Owner, so
 * Owner must be set before Run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IIS7;

namespace WellaDor
{
    public partial class Form02_Add : IIS7.FWin
    {
        private sealed partial class DeleteSitesJob
        {
            internal void Run()
            {
                // The counters keep a reference to the job so that ShowResult, run later, can read
                // Sites, Log and the owner form.
                DeleteCounters counters = new DeleteCounters();
                counters.Owner = this;
                IIS7.IISHelper helper = new IIS7.IISHelper();
                Owner.loadStopwatch.Restart();
                string message = "";
                counters.SuccessCount = 0;
                counters.SkipCount = 0;
                counters.FailureCount = 0;

                for (int i = 0; i < Index; i++)
                {
                    SiteEntry entry = new SiteEntry();
                    entry.Counters = counters;
                    // The loop stops as soon as the owner form is hidden or being disposed, so
                    // closing the window ends the job; the summary is still attempted after the
                    // loop, and dropped quietly when the window is gone.
                    if (!Owner.Visible || Owner.IsDisposed || Owner.Disposing)
                    {
                        break;
                    }

                    // Indexing from the end: with Index 3 the order is Sites[2], Sites[1],
                    // Sites[0], and progress reads 1/3, 2/3, 3/3.
                    entry.Site = Sites[Index - 1 - i];
                    Owner.loadStopwatch.Restart();

                    if (helper.GetSite(entry.Site.Name) == null)
                    {
                        // 网站已不存在，跳过
                        entry.Counters.SkipCount++;
                        continue;
                    }

                    if (helper.DeleteSite(entry.Site.Name, ref message))
                    {
                        entry.Counters.SuccessCount++;
                        // If the form closes after a successful delete, the job ends at once, with
                        // no progress reset and no summary.
                        if (Owner.Disposing || Owner.IsDisposed)
                        {
                            return;
                        }

                        try
                        {
                            // The removal runs through Invoke. If Invoke or the refresh throws,
                            // the progress is cleared and the job ends without a summary.
                            Owner?.Invoke(new MethodInvoker(entry.RemoveSelectedSite));
                            Owner.ownerForm.RefreshWebCount();
                        }
                        catch
                        {
                            Owner.ReportProgress(0, 0, "");
                            return;
                        }
                    }
                    else
                    {
                        entry.Counters.FailureCount++;
                    }

                    // DeleteSite fills message through ref; non-empty text is added to Log after
                    // the site name and appears in the summary.
                    if (message != "")
                    {
                        Log = Log + entry.Site.Name + message;
                    }

                    Owner.ReportProgress(i + 1, Index, StringTable.StringLookup.GetText2(37562));
                }

                Owner.ReportProgress(0, 0, "");
                try
                {
                    // Reached when the loop finishes or breaks on a hidden form; an exception from
                    // Invoke is swallowed.
                    Owner?.Invoke(new MethodInvoker(counters.ShowResult));
                }
                catch { }
            }
        }

        private sealed class DeleteCounters
        {
            public int SuccessCount;
            public int FailureCount;
            public int SkipCount;
            public DeleteSitesJob Owner;

            internal void ShowResult()
            {
                // The text starts with the total site count, adds only the nonzero success,
                // failure and skip counts, then ends with the collected Log.
                string title = StringTable.StringLookup.GetText2(37576);
                string text = StringTable.StringLookup.GetText2(37592) + Owner.Sites.Count.ToString() + StringTable.StringLookup.GetText2(37606);

                if (SuccessCount > 0)
                {
                    text = text + string.Format(StringTable.StringLookup.GetText2(37614), SuccessCount);
                }
                if (FailureCount > 0)
                {
                    text = text + string.Format(StringTable.StringLookup.GetText2(37638), FailureCount);
                }
                if (SkipCount > 0)
                {
                    text = text + string.Format(StringTable.StringLookup.GetText2(37666), SkipCount);
                }

                IIS7.MessageDialog.ShowOk(title, text + StringTable.StringLookup.GetText2(3598) + Owner.Log, Owner.Owner);
            }
        }

        private sealed class SiteEntry
        {
            public IIS7.clsSite Site;
            public DeleteCounters Counters;

            internal void RemoveSelectedSite()
            {
                // Reaches the form through the counters' job, so Counters and its Owner must be
                // set before this runs.
                Counters.Owner.Owner.ownerForm.RemoveSite(Site.Name);
            }
        }

        private sealed partial class SiteBatch
        {
            public Form02_Add Owner;
            public List<IIS7.clsSite> Sites;
            public int Total;
        }
    }
}
