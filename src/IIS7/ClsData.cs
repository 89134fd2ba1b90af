/*
 * Keeps the application's settings in one XML document read from Setting.xml in a conn folder
 * under the app's base directory, decoding it with ClsSecurity when it is stored encoded. Readers
 * such as GetNodeString and GetList look only at direct children of the root element. Writers go
 * through SaveNode, which reloads the file, sets or adds a child, then calls Save to encode and
 * write the whole document. A FileSystemWatcher reloads the document when the file is written and
 * raises evDbChange. The static m_LastXml is shared by all instances and lets Save skip writing
 * unchanged content.
 */
using System;
using System.Xml;
using System.Text;
using System.IO;
using System.Collections.Generic;

namespace IIS7
{
    /// <summary>
    /// 全局配置文件读取类
    /// </summary>
    public class ClsData
    {
        #region 配置文件操作
        /// <summary>
        /// Shared instance built during type initialization, so the file read, any first save and
        /// the watcher setup all happen on first use of ClsData. Static initializers run in text
        /// order, so the m_LastXml initializer and the static constructor run after this one and
        /// reset the value it stored, and the next Save through this instance writes the file.
        /// </summary>
        public static ClsData DB= new ClsData();
        /// <summary>
        /// 配置文件is加密版本=1
        /// 分享的版本,配置文件均为明文=0
        /// </summary>
        protected bool isEncrypt = true;
        /// <summary>
        /// Folder that holds the settings file, the conn subfolder of the base directory with a
        /// trailing separator and a final text replacement applied; both the watcher and Save use
        /// it.
        /// </summary>
        string RootPath = (Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "conn") + Path.DirectorySeparatorChar).Replace(global::StringTable.StringLookup.GetText2(472), global::StringTable.StringLookup.GetText2(454));
        string filename = "Setting.xml";
        protected string DbFullName = "Setting.xml";
        protected string Pwd = "";
        protected string pwdIv = "";
        protected string RootName = "setting";
        bool skipSave = false;
        protected Encoding mEncoding = Encoding.GetEncoding("utf-8");
        protected XmlDocument xml = new XmlDocument();
        static string m_LastXml = "";
        FileSystemWatcher m_dbListener = new FileSystemWatcher();
        /// <summary>
        /// Toggles between 0 and 1 on each change notification, so onDbChange raises its event only
        /// on alternate notifications.
        /// </summary>
        int m_dbChanged = 0;
        /// <summary>
        /// Per-instance lock, so it orders saves made through one instance only, while m_LastXml is
        /// shared by all of them.
        /// </summary>
        readonly object saveLock = new object();
        
        string FtpHost = "Ftphosts";
        string FtptaskNode = "Ftptask";
        string USER_data = "UserData";
        string Ftpsetting = "Ftpsetting";
        string FtpTask = "FtpTask";
        static ClsData()
        {
            m_LastXml = "";
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public ClsData()
        {
            // Key and IV passed to ClsSecurity on every decode and encode of the file text.
            Pwd = global::StringTable.StringLookup.GetText2(29980);
            pwdIv = global::StringTable.StringLookup.GetText2(30008);
            DbFullName = RootPath + filename;
            #region 配置文件
            string xmlTxt = "";
            bool isOldVersion = false;
            if (File.Exists(RootPath + filename))
            {
                xmlTxt = File.ReadAllText(RootPath + filename, mEncoding);
                xmlTxt = xmlTxt.Trim();
            }
            // Old-format text has the FtpHost and Ftpsetting tags rewritten to the current names
            // and is wrapped in a root element, then it is saved in the current form.
            if (xmlTxt.Contains(global::StringTable.StringLookup.GetText2(23252)))
            {
                //旧版配置转换
                xmlTxt = xmlTxt.Replace(global::StringTable.StringLookup.GetText2(23252), "<" + FtpHost + ">").Replace(global::StringTable.StringLookup.GetText2(23278), "</" + FtpHost + ">");
                xmlTxt = xmlTxt.Replace(global::StringTable.StringLookup.GetText2(23302), "<" + Ftpsetting + ">").Replace(global::StringTable.StringLookup.GetText2(23320), "</" + Ftpsetting + ">");
                xmlTxt = "<" + RootName + ">" + xmlTxt + "</" + RootName + ">";
                isOldVersion = true;
            }
            else
            {
                //解密
                if (xmlTxt.Length > 10 && xmlTxt.Contains("<" + FtpHost + ">") == false)
                {
                    xmlTxt = ClsSecurity.DeCode(xmlTxt, Pwd, pwdIv);
                }
                if (xmlTxt.Length > 10 && xmlTxt.Contains("<" + FtpHost + ">"))
                {
                    skipSave = false;
                }
            }
            try
            {
                //加载
                if (xmlTxt.Contains("<" + RootName + ">") == false)
                {
                    xmlTxt = "<" + RootName + ">" + xmlTxt + "</" + RootName + ">";
                }
                // If parsing fails the exception is swallowed, xml stays empty and m_LastXml keeps
                // its earlier value; SaveNode later recovers through LoadRoot.
                xml.LoadXml(xmlTxt);
                m_LastXml = xml.OuterXml;
            }
            catch (Exception)
            {
            }
            // Save writes only when the document differs from m_LastXml or the file is missing, so
            // a document whose m_LastXml was just set above is not rewritten while its file
            // exists.
            if (isOldVersion)
            {
                Save();
            }
            else if (isEncrypt && skipSave == false)
            {
                Save();
            }
            // Creates the file on first run, when no settings file existed yet.
            if (File.Exists(RootPath + filename) == false)
            {
                Save();
            }
            #endregion
            //文件编辑监听
            try
            {
                // Setting Path throws if the folder does not exist; the exception is logged and
                // the instance works without change notifications.
                m_dbListener.Path = RootPath;
                m_dbListener.Filter = filename;
                m_dbListener.EnableRaisingEvents = true;
                m_dbListener.NotifyFilter = NotifyFilters.LastWrite;
                m_dbListener.IncludeSubdirectories = false;
                m_dbListener.Changed += new FileSystemEventHandler(onDbChange);
            }
            catch (Exception ex)
            {
                AppGlobals.AppendAppLog(global::StringTable.StringLookup.GetText2(30028) + ex.Message, true);
            }
        }
        /// <summary>
        /// Replaces the whole document with an empty root element, giving SaveNode a parent to
        /// append new nodes to.
        /// </summary>
        protected void LoadRoot()
        {
            //使用根目录
            {
                string xmlNodeTxt = "<" + RootName + "></" + RootName + ">";
                xml.LoadXml(xmlNodeTxt);
            }
        }
        /// <summary>
        /// 文件编辑监听
        /// </summary>
        public event EventHandler evDbChange;
        private void onDbChange(object s, FileSystemEventArgs e)
        {
            // With no subscribers the file is not reloaded either, so outside changes reach this
            // instance only when SaveNode reloads it.
            if (evDbChange == null)
                return;
            // Another process may have written the file, so the document is read again; a read
            // of a half-written file fails and leaves it as it was until the next event.
            LoadDb();
            // Trace: starting at 0, the first notification sets 1 and raises evDbChange, the
            // second sets 0 and does not; the document is reloaded both times.
            m_dbChanged = 1 - m_dbChanged;
            bool toReload = (m_dbChanged == 1);
            if (toReload)
                evDbChange(s, e);
        }
        /// <summary>
        /// Unlike the constructor, this does not wrap the text in a root element or convert the old
        /// format before parsing.
        /// </summary>
        protected virtual void LoadDb()
        {
            try
            {
                // The text is always decoded here, and any failure leaves the document unchanged.
                string xmlTxt = File.ReadAllText(RootPath + filename, mEncoding);
                //解密
                xmlTxt = ClsSecurity.DeCode(xmlTxt, Pwd, pwdIv);
                xml.LoadXml(xmlTxt);
            }
            catch
            {
            }
        }
        //读取相关XMl方法
        /// <summary>
        /// 读取指定配置节点,仅Setting节点
        /// </summary>
        /// <param name="NodeName"></param>
        /// <returns></returns>
        public string GetNodeString(string NodeName)
        {
            // Missing root element or node both give an empty string, so callers cannot tell an
            // absent node from an empty one.
            System.Xml.XmlNode node = GetNode(NodeName, RootName);
            string text;
            if (node == null)
                text = "";
            else
            {
                text = node.InnerText;
            }
            return text;
        }
        /// <summary>
        /// 读取指定配置节点
        /// </summary>
        /// <param name="NodeName"></param>
        /// <returns></returns>
        public XmlNode GetNode(string NodeName)
        {
            XmlNode node = GetNode(NodeName, RootName);
            return node;
        }
        //读取相关XMl方法
        /// <summary>
        /// 读取指定配置节点
        /// </summary>
        /// <param name="NodeName"></param>
        /// <param name="parentName"></param>
        /// <returns></returns>
        public XmlNode GetNode(string NodeName, string parentName)
        {
            XmlNode parentNode = null;
            XmlNode result = null;

            // Only the document's top-level nodes are searched for parentName, so the parent must
            // be the root element; deeper parents always give null.
            foreach (XmlNode _node in xml.ChildNodes)
            {
                if (_node.Name == parentName)
                {
                    parentNode = _node;
                    break;
                }
            }
            if (parentNode == null)
            {
                return null;
            }
            // Only direct children are checked and the first name match wins; names are compared
            // case-sensitively.
            foreach (XmlNode childNode in parentNode.ChildNodes)
            {
                if (childNode.Name == NodeName)
                {
                    result = childNode;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// 仅独立节点
        /// </summary>
        /// <param name="NodeName"></param>
        /// <param name="parentName"></param>
        /// <param name="Value"></param>
        /// <returns></returns>
        public bool SetNode(string NodeName, string parentName, string Value)
        {
            bool result = false;
            // Like GetNode, this walks only the children of the document's top-level element. It
            // returns false when no node matches both the name and the parent name.
            foreach (XmlNode childNode in xml.SelectNodes("/*/*"))
            {
                if (childNode.Name == NodeName && childNode.ParentNode.Name == parentName)
                {
                    // This changes only the in-memory document and does not call Save. A later
                    // SaveNode reloads the file first and drops the change, so Save must be called
                    // before it.
                    childNode.InnerText = Value;
                    result = true;
                    break;
                }
            }

            return result;

        }
        //读取相关XMl方法
        /// <summary>
        /// 写配置节点,如果没有这个先点新建配置节点
        /// </summary>
        /// <param name="nodeName"></param>
        /// <param name="Innertext"></param>
        /// <param name="AutoAdd"></param>
        public bool SaveNode(string nodeName, string Innertext, bool AutoAdd = true)
        {
            // Other instances (ClsBatchDb.Database, another process) write the same file, so it is
            // read again first and their nodes are kept.
            LoadDb();
            // An empty document, for example after a failed load, gets a bare root element so the
            // new node has a parent.
            if (xml.ChildNodes.Count < 1)
            {
                LoadRoot();
            }
            XmlNode node = GetNode(nodeName, RootName);
            // With AutoAdd false, a missing node returns false and nothing is written.
            if (node == null && AutoAdd == false)
            {
                return false;
            }
            if (node == null && AutoAdd)
            {
                //没找到则添加
                node = xml.CreateElement(nodeName);
                // New nodes go under the document's first child, which in documents built by this
                // class is the root element.
                xml.ChildNodes[0].AppendChild(node);
            }
            node.InnerText = Innertext;

            // The result is true even if the write inside Save failed, because Save swallows write
            // errors.
            Save();

            return true;
        }
        //XML字符串
        public string Toxml()
        {
            // Returns the plain XML text, never the encoded form Save writes to disk.
            string re = xml.OuterXml;
            return re;
        }
        /// <summary>
        /// 写入节点到文件
        /// </summary>
        public void Save()
        {
            string fullName = (RootPath + filename).Replace(global::StringTable.StringLookup.GetText2(472), global::StringTable.StringLookup.GetText2(454));
            lock (saveLock)
            {
                string newXml = xml.OuterXml;
                // Compared with the static m_LastXml, so content last loaded or written by any
                // instance counts as unchanged.
                if (m_LastXml == xml.OuterXml && File.Exists(fullName))
                    return;
                if (isEncrypt)
                    newXml = ClsSecurity.Encode(newXml, Pwd, pwdIv);
                if (!Directory.Exists(RootPath))
                    Directory.CreateDirectory(RootPath);
                try
                {
                    // Write failures are ignored, and m_LastXml is updated only after a write, so a
                    // later save of the same content tries again.
                    File.WriteAllText(fullName, newXml, mEncoding);
                    m_LastXml = xml.OuterXml;
                }
                catch
                {
                }
            }


        }
        #endregion

        #region 配置文件设置
        //FTP主机记录
        public string GetFtpHost()
        {
            string re;
            re = GetNodeString(FtpHost);
            
                return re;
        }
        //FTP备份任务记录
        public string GetFtptask()
        {
            string re;
            re = GetNodeString(FtptaskNode);
           
                return re;
        }
        /// <summary>
        /// FTP主机列表
        /// </summary>
        /// <returns></returns>
        public List<string> GetFtpHostList()
        {
            // Splits the FtpHost node on each character of a looked-up separator string.
            return GetList(FtpHost, global::StringTable.StringLookup.GetText2(9342));
        }
        /// <summary>
        /// 返回一个列表
        /// </summary>
        /// <param name="NodeName"></param>
        /// <param name="splitChar"></param>
        /// <returns></returns>
        public List<string> GetList(string NodeName, string splitChar = "\r")
        {
            // Each character of splitChar is a separator and empty pieces are dropped. Trace with
            // the default "\r": "a\r\rb" gives ["a","b"], while "a\r\nb" gives ["a","\nb"].
            string[] lines = GetNodeString(NodeName).Split(splitChar.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            List<string> re = new List<string>();
            re.AddRange(lines);
            return re;
        }
        /// <summary>
        /// FTP主机保存
        /// </summary>
        /// <param name="Ftptxt"></param>
        public bool SaveFtpHost(string Ftptxt)
        {
            // Replaces the whole FtpHost node text and adds the node if it is missing.
            bool re=SaveNode(FtpHost, Ftptxt, true);
            return re;
        }
        /// <summary>
        /// FTP备份任务记录
        /// </summary>
        /// <param name="Ftptxt"></param>
        public bool Ftptask(string Ftptxt)
        {
            // Writes the Ftptask node, the same one GetFtptask reads.
            bool re = SaveNode(FtptaskNode, Ftptxt, true);
           
            return re;
        }

        /// <summary>
        /// 读取用户信息
        /// </summary>
        /// <returns></returns>
        public string GetUSER_data()
        {
            string re;
            re = GetNodeString(USER_data);

            return re;
        }
        /// <summary>
        /// 记录用户信息
        /// </summary>
        /// <param name="userData"></param>
        public bool SaveUSER_data(string userData)
        {
            // Replaces the whole UserData node text.
            bool re = SaveNode(USER_data, userData, true);

            return re;
        }


        /// <summary>
        /// FTP主机保存
        /// </summary>
        /// <param name="ftps"></param>
        /// <param name="splitChar"></param>
        public bool SaveFtpHost(List<string> ftps, string splitChar = "\r")
        { 
            // Joined with the whole splitChar string; GetList splits on its characters and drops
            // empties, so with "\r" the list ["a","","b"] becomes "a\r\rb" and reads back as
            // ["a","b"].
            return SaveNode(FtpHost, string.Join(splitChar, ftps.ToArray()), true);
           
        }



        /// <summary>
        /// 读取上传到FTP设置
        /// </summary>
        /// <returns></returns>
        public string GetFtpSetting()
        {
            string re;
            re = GetNodeString(Ftpsetting);

            return re;
        }
        /// <summary>
        /// 写入上传到FTP设置
        /// </summary>
        /// <param name="Ftpsettingtxt"></param>
        /// <returns></returns>
        public bool SaveFtpSetting(string Ftpsettingtxt)
        {
            bool re = SaveNode(Ftpsetting, Ftpsettingtxt, true);
            return re;
        }

        /// <summary>
        /// 上传到FTP设置保存
        /// </summary>
        /// <param name="ftps"></param>
        /// <param name="splitChar"></param>
        public bool SaveFtpSetting(List<string> ftps, string splitChar = "\r")
        {
            // Same join rule as the list overload of SaveFtpHost, applied to the Ftpsetting node.
            return SaveNode(Ftpsetting, string.Join(splitChar, ftps.ToArray()), true);

        }
        //FTP备份任务
        public string GetFtpTask()
        {
            string re="";
            // Reads the FtpTask node, which is distinct from the Ftptask node of GetFtptask
            // because XML element names are case-sensitive.
            re = GetNodeString(FtpTask);
            return re;
        }
        /// <summary>
        /// FTP备份任务记录
        /// </summary>
        /// <param name="Ftptxt"></param>
        public bool SaveFtpTask(string Ftptxt)
        {
            bool re = false;
           
                // Writes the FtpTask node, not the Ftptask node written by Ftptask.
                re = SaveNode(FtpTask, Ftptxt, true);
            return re;
        }
        /// <summary>
        /// 返回一个数组
        /// </summary>
        /// <param name="txt"></param>
        /// <param name="SplitChar"></param>
        /// <returns></returns>
        public string[] GetArray(string txt, string SplitChar = ",")
        {
           // Each character of SplitChar splits and empties are dropped, so "a,,b" gives
           // ["a","b"]; a null txt throws.
           string[] re = txt.Split(SplitChar.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            return re;
        }
        #endregion
    }
}
