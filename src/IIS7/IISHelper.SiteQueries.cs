/*
 * Reads per-site settings from IIS 7 and later through Microsoft.Web.Administration: a boolean
 * attribute of a configuration section, the 32-bit flag of a site's application pool, its physical
 * path, its running state and domain strings built from its bindings. Most queries come in pairs,
 * where the name overload looks the site up in IisManager.Sites and hands it to the Site overload.
 * Errors are caught and turned into false, null or an empty string rather than thrown. Section,
 * attribute, protocol and separator strings all come from GetResource.
 */
using System;
using System.Collections.Generic;
using Microsoft.Web.Administration;

namespace IIS7
{
    public partial class IISHelper
    {
        /// <summary>
        /// Parses the attribute's string form with bool.Parse. If the first attempt throws, the
        /// same read is tried once more. False is returned when the attribute is missing or both
        /// attempts fail.
        /// </summary>
        public bool GetEnParent(string sitname)
        {
            try
            {
                Configuration config = IisManager.GetApplicationHostConfiguration();
                ConfigurationSection section = config == null ? null : config.GetSection(GetResource(27068), sitname);
                ConfigurationAttribute attribute = section == null ? null : section.GetAttribute(GetResource(27112));
                if (attribute != null)
                {
                    return bool.Parse(attribute.Value.ToString());
                }
            }
            catch (Exception)
            {
                try
                {
                    Configuration config = IisManager.GetApplicationHostConfiguration();
                    ConfigurationSection section = config == null ? null : config.GetSection(GetResource(27068), sitname);
                    ConfigurationAttribute attribute = section == null ? null : section.GetAttribute(GetResource(27112));
                    if (attribute != null)
                    {
                        return bool.Parse(attribute.Value.ToString());
                    }
                }
                catch (Exception)
                {
                }
            }
            return false;
        }

        public bool GetEn32Bit(string sitname)
        {
            return GetEn32Bit(IisManager.Sites[sitname]);
        }

        public bool GetEn32Bit(Site st)
        {
            try
            {
                // Only the site's first application decides the pool. A null site gives a null
                // pool name, and an empty Applications collection throws into the catch, so both
                // end in false.
                Application application = st == null ? null : st.Applications[0];
                string poolName = application == null ? null : application.ApplicationPoolName;
                ApplicationPool pool = IisManager.ApplicationPools[poolName];
                if (pool != null)
                {
                    return pool.Enable32BitAppOnWin64;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// st.Name is read outside any try, so a null site throws here instead of returning false.
        /// </summary>
        public bool GetEnAsp(Site st)
        {
            return GetEnAsp(st.Name);
        }

        /// <summary>
        /// Reads the same section and attribute as GetEnParent but casts the value instead of
        /// parsing its text. A null config or section, or a non-bool value, throws into the catch
        /// and gives false.
        /// </summary>
        public bool GetEnAsp(string sitname)
        {
            try
            {
                Configuration config = IisManager.GetApplicationHostConfiguration();
                ConfigurationSection section = config.GetSection(GetResource(27068), sitname);
                ConfigurationAttribute attribute = section.GetAttribute(GetResource(27112));
                if (attribute == null)
                {
                    return false;
                }
                return (bool)attribute.Value;
            }
            catch
            {
                return false;
            }
        }

        public string GetPath(string sitname)
        {
            return GetPath(IisManager.Sites[sitname]);
        }

        public string GetPath(Site st)
        {
            try
            {
                // A null site gives null, while a site without an application or virtual directory
                // throws and gives "", so callers can see either empty result.
                return st == null ? null : st.Applications[0].VirtualDirectories[0].PhysicalPath;
            }
            catch
            {
                return "";
            }
        }

        public bool GetState(string sitname)
        {
            return GetState(IisManager.Sites[sitname]);
        }

        public bool GetState(Site m)
        {
            try
            {
                if (m == null)
                {
                    return false;
                }
                // Only Started counts as running; any other state gives false.
                return m.State == ObjectState.Started;
            }
            catch
            {
                return false;
            }
        }

        public List<Site> GetSites()
        {
            List<Site> sites = new List<Site>();
            // Sites come from a new ServerManager, not from IisManager. For IIS version 6 or lower
            // the list is empty.
            if (GetIISVersion() > 6)
            {
                using (ServerManager manager = new ServerManager())
                {
                    foreach (Site site in manager.Sites)
                    {
                        sites.Add(site);
                    }
                }
            }
            return sites;
        }

        public Site GetSite(string SName)
        {
            if (GetIISVersion() <= 6)
            {
                return null;
            }
            try
            {
                Site site = IisManager.Sites[SName];
                // When the name isn't found, pending IisManager changes are committed and the
                // lookup is repeated once.
                if (site == null)
                {
                    IisManager.CommitChanges();
                    site = IisManager.Sites[SName];
                }
                return site;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public string GetDomain(string siteName)
        {
            return GetDomain(IisManager.Sites[siteName]);
        }

        public string GetDomain(Site m)
        {
            List<string> domains = new List<string>();
            if (GetIISVersion() <= 6 || m == null)
            {
                return "";
            }
            string separator = GetResource(3592);
            foreach (Binding binding in m.Bindings)
            {
                if (binding.Protocol != GetResource(27150))
                {
                    continue;
                }
                string domain = "";
                // BindingInformation has the form IP:port:host, so "*:80:example" splits into "*",
                // "80" and "example" and becomes "*", separator, "80", separator, "example". An
                // empty host leaves only IP and port.
                string[] parts = binding.BindingInformation.Split(new char[] { ':' });
                // A binding that doesn't split into three parts, or whose host fails the check,
                // leaves domain as "", which is still added.
                if (parts.Length == 3 && !parts[2].Contains(GetResource(24)))
                {
                    if (parts[2].Trim() != "" && parts[2] != GetResource(13620))
                    {
                        domain = parts[0] + separator + parts[1] + separator + parts[2];
                    }
                    else
                    {
                        domain = parts[0] + separator + parts[1];
                    }
                }
                // Duplicates are dropped, so an empty entry appears at most once in the joined
                // result.
                if (!domains.Contains(domain))
                {
                    domains.Add(domain);
                }
            }
            return string.Join(GetResource(13672), domains.ToArray());
        }
    }
}
