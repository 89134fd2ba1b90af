using System;
using System.Windows.Forms;

namespace WellaDor
{
    public partial class Form02_Add : IIS7.FWin
    {
        /// <summary>
        /// The add window's refusal of an empty site name: the line it shows, or "" for a name.
        /// </summary>
        internal static string NameError(string name)
        {
            return name.Trim() == "" ? "站点名不能为空！\n" : "";
        }

        /// <summary>
        /// Refuses, with the add window's own messages, a site that it would not create: one with
        /// an empty name, or one that takes the server's sites past the trial limit.
        /// </summary>
        internal static bool RefusesNewSite(string name, int siteCount, Form owner)
        {
            string error = NameError(name);
            if (error != "")
            {
                IIS7.MessageDialog.ShowOk("提醒", error, owner);
                return true;
            }
            // The check shows its notice through Invoke, which needs the window's handle.
            using (Form02_Add add = new Form02_Add())
            {
                add.CreateHandle();
                return add.CheckPowerOut(siteCount + 1);
            }
        }

        private sealed partial class SiteBatch
        {
            internal static object GetAppPath() => Application.StartupPath;

            internal static int GetWorkerProcesses(object e) => ((IIS7.IISHelper)e).WorkerProcesses;

            internal static bool IsEqualSite(object e, object f) => IIS7.clsSite.IsEqual((IIS7.clsSite)e, (IIS7.clsSite)f);

            internal static bool IsW3svcRunning() => IIS7.IISHelper.IsRunW3SVC();
        }
    }
}
