using System;
using System.Windows.Forms;

namespace WellaDor
{
    public partial class Form02_Add : IIS7.FWin
    {
        private sealed partial class SiteBatch
        {
            internal static object GetAppPath() => Application.StartupPath;

            internal static int GetWorkerProcesses(object e) => ((IIS7.IISHelper)e).WorkerProcesses;

            internal static bool IsEqualSite(object e, object f) => IIS7.clsSite.IsEqual((IIS7.clsSite)e, (IIS7.clsSite)f);

            internal static bool IsW3svcRunning() => IIS7.IISHelper.IsRunW3SVC();
        }
    }
}
