/*
 * Returns the names of IIS sites and application pools: site names come from the shared
 * IIS7.IISHelper instance, and pool names are read from a fresh ServerManager.
 */
using System.Collections.Generic;
using Microsoft.Web.Administration;

namespace WellaDor
{
    /// <summary>
    /// IIS 网站与应用程序池的名称
    /// </summary>
    public static class IisCatalog
    {
        public static class Names
        {
            public static List<string> GetSiteNames()
            {
                return IIS7.IISHelper.Instance.GetSitesString();
            }

            /// <summary>
            /// If IIS is missing the list comes back empty, as GetSitesString's does.
            /// </summary>
            public static List<string> GetAppPoolNames()
            {
                List<string> pools = new List<string>();
                try
                {
                    // The ServerManager is disposed after the loop, and any exception is
                    // swallowed, so a failure partway through returns the pool names added up to
                    // that point.
                    using (ServerManager iisManager = new ServerManager())
                        foreach (ApplicationPool pool in iisManager.ApplicationPools)
                            pools.Add(pool.Name);
                }
                catch
                {
                    // ignored
                }
                return pools;
            }
        }
    }
}
