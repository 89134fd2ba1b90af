/*
 * Turns a site's web.config redirect on or off by editing the file as XML rather than through the
 * server's management objects. Set301Redirect loads the existing file or builds a starting
 * document from resource texts. It then makes sure configuration and system.webServer exist and
 * adds an httpRedirect element when a target is given and none exists. Next it either marks that
 * element disabled or fills its three attributes, and saves the file, creating the folder first.
 * Failures come back as a message string.
 */
using Microsoft.Web.Administration;
using System;
using System.DirectoryServices;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.ConstrainedExecution;
using System.Security.Principal;
using System.ServiceProcess;
using System.Web;
using System.Web.UI;
using System.Xml;

namespace IIS7
{
    public partial class IISHelper
    {
        /// <summary>
        /// Writes the site's web.config so that its httpRedirect is enabled with st.Redirect301 as
        /// the target, or disabled when Redirect301 is "无". Returns "" on success, otherwise
        /// "设置失败：" plus the exception message; nothing is thrown.
        /// </summary>
        public string Set301Redirect(clsSite st)
        {
            // Stays empty unless the catch block runs.
            string result = "";

            try
            {
                string AppFile = st.Base_Dir + "\\web.config";
                // The path is rewritten before the existence test, so both the test and the final
                // save use the rewritten path.
                AppFile = AppFile.Replace(StringTable.StringLookup.GetText2(472), GetResource(454));
                XmlDocument xd = new XmlDocument();
                bool fileExists = (File.Exists(AppFile));//判断是否存在文件Web.Config这个文件  

                if (fileExists)
                {
                    // If the file holds malformed XML, LoadXml throws and the catch returns the
                    // message; the file on disk is left unchanged.
                    xd.LoadXml(File.ReadAllText(AppFile));
                    if (xd.SelectNodes("configuration").Count < 1)
                    {
                        xd.AppendChild(xd.CreateNode(XmlNodeType.Element, "configuration", ""));
                    }
                }
                else
                {
                    string strXml = GetResource(27482);
                    strXml = strXml + GetResource(27598);
                    strXml = strXml + GetResource(27642);
                    strXml = strXml + StringTable.StringLookup.GetText2(27710);
                    xd.LoadXml(strXml);
                }

                XmlNode configNode;
                XmlNode webServerNode, existingRedirect;
                XmlNode newRedirect;

                configNode = xd.SelectSingleNode("configuration");
                // Creating system.webServer when it is absent means webServerNode is never null
                // after the next line.
                if (configNode.SelectNodes("system.webServer").Count < 1)
                {
                    configNode.AppendChild(xd.CreateNode(XmlNodeType.Element, "system.webServer", ""));
                }
                webServerNode = configNode.SelectSingleNode("system.webServer");

                existingRedirect = webServerNode.SelectSingleNode("httpRedirect");
                // "无" is what Redirect301 gives for a site without a redirect.
                bool addRedirect = existingRedirect == null && st.Redirect301 != "无";
                // A disable request never creates the element, so disabling a site that has no
                // redirect leaves the file without httpRedirect. A newly created element has three
                // empty attributes until the else branch fills them.
                if (addRedirect)
                {
                    newRedirect = xd.CreateNode(XmlNodeType.Element, "httpRedirect", "");
                    newRedirect.Attributes.Append(xd.CreateAttribute(GetResource(27426)));
                    newRedirect.Attributes.Append(xd.CreateAttribute(GetResource(27852)));
                    newRedirect.Attributes.Append(xd.CreateAttribute("enabled"));
                    webServerNode.AppendChild(newRedirect);
                }

                // Selecting again handles new and pre-existing elements the same way; the result
                // is null only when disabling and no element exists.
                XmlNode redirectNode = webServerNode.SelectSingleNode("httpRedirect");

                if (st.Redirect301 == "无")
                {
                    // This count check guards redirectNode, which is null when no httpRedirect
                    // element exists and the site is being disabled.
                    if (webServerNode.SelectNodes("httpRedirect").Count > 0)
                    {
                        if (redirectNode.Attributes["enabled"] == null)
                        {
                            redirectNode.Attributes.Append(xd.CreateAttribute("enabled"));
                        }
                        redirectNode.Attributes["enabled"].Value = "false";
                    }
                }
                else
                {
                    // Each attribute is added if missing and then overwritten, so an older element
                    // ends with all three set while any other attributes it has are kept.
                    if (redirectNode.Attributes[GetResource(27426)] == null)
                    {
                        redirectNode.Attributes.Append(xd.CreateAttribute(GetResource(27426)));
                    }
                    redirectNode.Attributes[GetResource(27426)].Value = st.Redirect301;

                    if (redirectNode.Attributes[GetResource(27852)] == null)
                    {
                        redirectNode.Attributes.Append(xd.CreateAttribute(GetResource(27852)));
                    }
                    redirectNode.Attributes[GetResource(27852)].Value = GetResource(27892);

                    if (redirectNode.Attributes["enabled"] == null)
                    {
                        redirectNode.Attributes.Append(xd.CreateAttribute("enabled"));
                    }
                    redirectNode.Attributes["enabled"].Value = GetResource(27914);
                }

                FileInfo FInfo = new FileInfo(AppFile);
                // Save needs the folder to exist, so a site folder that is not there yet is
                // created first.
                if (!Directory.Exists(FInfo.Directory.FullName))
                {
                    Directory.CreateDirectory(FInfo.Directory.FullName);
                }
                // The document is written even when nothing changed; for example, disabling a site
                // that has no web.config still creates one from the resource template.
                xd.Save(AppFile);

            }
            catch (Exception err)
            {
                // Only the exception message is kept; the exception type and stack are dropped.
                result = "设置失败：" + err.Message;
            }
            return result;
        }
    }
}
