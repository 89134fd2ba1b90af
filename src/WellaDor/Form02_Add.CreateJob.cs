/*
 * Imports or updates a batch of IIS sites from the owner form's list, then tries to start the ones
 * it created and shows a summary. One shared AddSiteFlow collects the counters and message logs;
 * each site gets its own SiteImportItem or SiteStartItem that points back to it. The first pass
 * validates each entry, makes sure its physical folder exists, and then creates the site in IIS or
 * compares it with the existing one and changes it. After IIS is reset, the second pass starts
 * only the sites that were absent at first. Throughout, UI work goes through Invoke on the owner
 * or main form, and closing or hiding the form ends the loops.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace WellaDor
{
    public partial class Form02_Add : IIS7.FWin
    {
        private sealed partial class SiteBatch
        {
            /// <summary>
            /// 批量创建站点.
            /// </summary>
            internal void CreateSites()
            {
                // One flow object is shared by every item, so all counters, the message log in
                // FailureLog and RunResult add up across the whole batch.
                AddSiteFlow flow = new AddSiteFlow();
                flow.Context = this;
                // The owner's stopwatch restarts here, so it times the whole batch.
                this.Owner.loadStopwatch.Restart();

                List<string> addedSites = new List<string>();
                // The bar is reset to zero of the full site count before the first pass.
                this.Owner.ReportProgress(0, this.Sites.Count, StringTable.StringLookup.GetText2(37694));

                IIS7.IISHelper iisHelper = new IIS7.IISHelper();
                flow.FailureLog = "";
                flow.StartErrors = "";
                flow.RunResult = "";
                flow.FailedCount = 0;
                flow.StartFailedCount = 0;
                flow.CreatedCount = 0;
                flow.ExistingCount = 0;
                flow.UnchangedCount = 0;
                flow.ChangedCount = 0;

                // Every entry in Sites is visited in order, and each one ends in one outcome:
                // rejected, created, unchanged, changed or failed. The exception path at the
                // bottom is the one outcome that only writes to the log.
                foreach (IIS7.clsSite current in this.Sites)
                {
                    SiteImportItem item = new SiteImportItem();
                    item.State = flow;
                    item.Site = current;

                    // isClosing returns at once, which skips the IIS reset, the start pass and the
                    // summary. A hidden or disposed form instead breaks out of the loop, so the
                    // rest of the method still runs.
                    if (this.Owner.isClosing)
                    {
                        return;
                    }
                    if (!this.Owner.Visible)
                    {
                        break;
                    }
                    if (this.Owner.IsDisposed || this.Owner.Disposing)
                    {
                        break;
                    }

                    // Total counts an entry before it is validated, so rejected entries also move
                    // the progress position. Their continue skips the per-item report, though, so
                    // the bar only catches up at the next successful entry.
                    this.Total++;

                    // Each rejected entry adds one to FailedCount and appends a line to the
                    // FailureLog, then moves to the next site.
                    if (!IsSiteRight(item.Site))
                    {
                        item.State.FailedCount++;
                        item.State.FailureLog = item.State.FailureLog + StringTable.StringLookup.GetText2(37708) + item.Site.Name + StringTable.StringLookup.GetText2(37716);
                        continue;
                    }

                    if (item.Site.PhyPath == "")
                    {
                        item.State.FailedCount++;
                        item.State.FailureLog = item.State.FailureLog + StringTable.StringLookup.GetText2(37708) + item.Site.Name + StringTable.StringLookup.GetText2(37738);
                        continue;
                    }

                    // 创建站点物理目录.
                    if (!Directory.Exists(item.Site.PhyPath) || !item.Site.PhyPath.Contains(StringTable.StringLookup.GetText2(3592)))
                    {
                        // This block runs when the folder is missing or the path lacks the marker
                        // text 3592. In the latter case the process working directory is moved to
                        // the app-relative base folder, so CreateDirectory resolves a relative
                        // path there.
                        try
                        {
                            string baseDir = Path.Combine((string)GetAppPath(), StringTable.StringLookup.GetText2(27206));
                            if (!item.Site.PhyPath.Contains(StringTable.StringLookup.GetText2(3592)))
                            {
                                if (!Directory.Exists(baseDir))
                                {
                                    Directory.CreateDirectory(baseDir);
                                }
                                Directory.SetCurrentDirectory(baseDir);
                            }
                            Directory.CreateDirectory(item.Site.PhyPath);
                            // Path.Combine returns the second argument unchanged when it is
                            // rooted. A relative PhyPath such as "site1" becomes the base folder
                            // joined with "site1", which is the path later sent to IIS.
                            item.Site.PhyPath = Path.Combine(baseDir, item.Site.PhyPath);
                        }
                        catch (Exception ex)
                        {
                            item.State.FailedCount++;
                            item.State.FailureLog = string.Concat(new string[]
                            {
                                item.State.FailureLog,
                                StringTable.StringLookup.GetText2(37708),
                                item.Site.Name,
                                StringTable.StringLookup.GetText2(37758),
                                item.Site.PhyPath,
                                StringTable.StringLookup.GetText2(37772),
                                ex.Message,
                                StringTable.StringLookup.GetText2(3598)
                            });
                            continue;
                        }
                    }

                    try
                    {
                        // Sites are looked up by name only, so a name match decides between create
                        // and change.
                        Microsoft.Web.Administration.Site iisSite = iisHelper.GetSite(item.Site.Name);
                        if (iisSite == null)
                        {
                            // 站点不存在，新建站点.
                            if (iisHelper.CreateSite(item.Site, ref item.State.RunResult, false))
                            {
                                item.State.CreatedCount++;
                                item.Site.State = StringTable.StringLookup.GetText2(13664);
                                Form02_Add owner = this.Owner;
                                if (owner != null)
                                {
                                    // Control.Invoke blocks until AddSiteToList has run on the UI
                                    // thread, so the list is updated before the next site is
                                    // handled.
                                    owner.Invoke(new MethodInvoker(item.AddSiteToList));
                                }
                            }
                            else
                            {
                                // A failed create is retried once after a pause that grows with
                                // the number of worker processes. For example, 35 processes gives
                                // Thread.Sleep(350); 20 or fewer gives a fixed 100 ms.
                                if (GetWorkerProcesses(IIS7.IISHelper.Instance) > 20)
                                {
                                    Thread.Sleep(GetWorkerProcesses(IIS7.IISHelper.Instance) * 10);
                                }
                                else
                                {
                                    Thread.Sleep(100);
                                }

                                // The site is looked up again before retrying. If it now exists,
                                // it is counted as created without a second CreateSite call.
                                if (iisHelper.GetSite(item.Site.Name) == null)
                                {
                                    if (iisHelper.CreateSite(item.Site, ref item.State.RunResult, false))
                                    {
                                        item.State.CreatedCount++;
                                        Form02_Add owner = this.Owner;
                                        if (owner != null)
                                        {
                                            // The retry path calls RefreshAfterAdd rather than
                                            // AddSiteToList and does not set the item's State
                                            // text.
                                            owner.Invoke(new MethodInvoker(item.RefreshAfterAdd));
                                        }
                                    }
                                    else
                                    {
                                        item.State.FailedCount++;
                                        item.State.FailureLog = string.Concat(new string[]
                                        {
                                            item.State.FailureLog,
                                            StringTable.StringLookup.GetText2(37784),
                                            item.Site.Name,
                                            StringTable.StringLookup.GetText2(29258),
                                            item.State.RunResult.Trim(),
                                            StringTable.StringLookup.GetText2(3598)
                                        });
                                    }
                                }
                                else
                                {
                                    item.State.CreatedCount++;
                                }
                            }
                            // The name is recorded for the start pass whenever the site was absent
                            // at the first lookup, whatever the outcome of the retry.
                            addedSites.Add(item.Site.Name);
                        }
                        else
                        {
                            // 站点已存在，比较后更新.
                            item.State.ExistingCount++;
                            // The existing IIS site is turned into a clsSite so that IsEqualSite
                            // compares two objects of the same type.
                            IIS7.clsSite existing = IIS7.clsSite.Colne(iisSite);
                            // An identical site adds to UnchangedCount and IIS is left untouched.
                            // Only a difference leads to ChangeSite.
                            if (IsEqualSite(existing, item.Site))
                            {
                                item.State.UnchangedCount++;
                            }
                            else if (iisHelper.ChangeSite(item.Site, item.Site.Name, ref item.State.RunResult))
                            {
                                item.State.ChangedCount++;
                            }
                            else
                            {
                                item.State.FailedCount++;
                                item.State.FailureLog = string.Concat(new string[]
                                {
                                    item.State.FailureLog,
                                    StringTable.StringLookup.GetText2(37796),
                                    item.Site.Name,
                                    StringTable.StringLookup.GetText2(29258),
                                    item.State.RunResult,
                                    StringTable.StringLookup.GetText2(3598)
                                });
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only the exception message is appended here, with no site name or
                        // separator, and no counter changes.
                        item.State.FailureLog = item.State.FailureLog + ex.Message;
                    }

                    // The bar shows Total out of the full site count after each entry that reaches
                    // this point.
                    this.Owner.ReportProgress(this.Total, this.Sites.Count, StringTable.StringLookup.GetText2(37694));
                }

                this.Owner.ReportProgress(this.Sites.Count, this.Sites.Count, StringTable.StringLookup.GetText2(37694));
                // The IIS reset runs through the main form after all creates and changes, before
                // any site is started.
                ResetIis(this.Owner.ownerForm);
                this.Owner.ReportProgress(0, this.Sites.Count, StringTable.StringLookup.GetText2(37808));
                // Total starts again at zero so the second pass reports its own progress. Its bar
                // is still scaled to Sites.Count, so it may not reach the end when fewer sites
                // were added.
                this.Total = 0;
                flow.ServiceNotice = "";

                // The new sites are only checked while the web service runs. Otherwise ServiceNotice
                // carries a notice and the check is skipped.
                if (IsW3svcRunning())
                {
                    // 检查新建的站点.
                    foreach (string siteName in addedSites)
                    {
                        SiteStartItem lookup = new SiteStartItem();
                        lookup.State = flow;
                        lookup.SiteName = siteName;

                        if (this.Owner.isClosing)
                        {
                            return;
                        }

                        // Unlike the first pass, Total is increased before the visibility and
                        // disposal check.
                        this.Total++;

                        if (!this.Owner.Visible || this.Owner.Disposing || this.Owner.IsDisposed)
                        {
                            break;
                        }

                        Form00_Main mainForm = this.Owner.ownerForm;
                        if (mainForm != null)
                        {
                            // StartSite runs synchronously on the main form's thread through
                            // Invoke, so RunResult is already filled in when it is read below.
                            mainForm.Invoke(new MethodInvoker(lookup.StartSite));
                        }

                        // Any non-empty RunResult counts as a failed check and goes to StartErrors,
                        // kept apart from the creation log.
                        if (lookup.State.RunResult != "")
                        {
                            lookup.State.StartFailedCount++;
                            lookup.State.StartErrors = string.Concat(new string[]
                            {
                                lookup.State.StartErrors,
                                StringTable.StringLookup.GetText2(37708),
                                lookup.SiteName,
                                StringTable.StringLookup.GetText2(37822),
                                lookup.State.RunResult,
                                StringTable.StringLookup.GetText2(3598)
                            });
                        }

                        this.Owner.ReportProgress(this.Total, this.Sites.Count, StringTable.StringLookup.GetText2(37808));
                    }
                }
                else
                {
                    flow.ServiceNotice = StringTable.StringLookup.GetText2(37838);
                }

                // The bar is set to full under the first pass's caption before the summary is
                // shown.
                this.Owner.ReportProgress(this.Sites.Count, this.Sites.Count, StringTable.StringLookup.GetText2(37694));

                // Any exception from Invoke or ShowSummary is discarded, so a missing or disposed
                // main form ends the method without an error.
                try
                {
                    Form00_Main mainForm = this.Owner.ownerForm;
                    if (mainForm != null)
                    {
                        mainForm.Invoke(new MethodInvoker(flow.ShowSummary));
                    }
                }
                catch
                {
                }
            }
        }
    }
}
