/*
 * Stores FTP host, setting and task text as named nodes of the ClsData XML document, and overrides
 * the load step to accept an older marker layout, encrypted text or plain XML. Old markers are
 * turned into element tags, text without the host element is decoded first, and the result is
 * wrapped in the root element and parsed. After a successful parse LoadDb saves again in the cases
 * it picks. The get and save pairs then each read or write one node by name.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace IIS7 {
    public class FtpSetting : ClsData {
        #region 加载数据库================================================================
        protected override void LoadDb() {
            // Stays empty when the file is missing, which leads to an empty root element below.
            string SDbContent = "";
            bool isOldVersion = false;
            if(File.Exists(this.DbFullName)) {
                SDbContent = System.IO.File.ReadAllText(this.DbFullName, this.mEncoding).Trim();
            }

            // isOldVersion forces a save after parsing, so the file is written back in element
            // form instead of markers.
            if(SDbContent.Contains(OldHostStart)) { // 旧格式,替换成节点
                SDbContent = SDbContent.Replace(OldHostStart, "<" + this.Node_FtpHostName + ">").Replace(OldHostEnd, "</" + this.Node_FtpHostName + ">");
                SDbContent = SDbContent.Replace(OldSettingStart, "<" + this.Node_Setting + ">").Replace(OldSettingEnd, "</" + this.Node_Setting + ">");
                SDbContent = "<" + RootName + ">" + SDbContent + "</" + RootName + ">";
                isOldVersion = true;
            } else {
                // Text longer than ten characters that lacks the host opening tag is treated as
                // encrypted and decoded with Pwd and pwdIv; text of ten characters or fewer, such
                // as a blank file, is left as it is.
                if(SDbContent.Length > 10 && !SDbContent.Contains("<" + this.Node_FtpHostName + ">")) { // 加密内容,先解密
                    SDbContent = ClsSecurity.DeCode(SDbContent, this.Pwd, this.pwdIv);
                }

                // The host tag is checked on the text after decoding, so decoded XML also clears
                // skipSave.
                if(SDbContent.Length > 10 && SDbContent.Contains("<" + this.Node_FtpHostName + ">")) {
                    this.skipSave = false;
                }
            }

            try {
                // Skipped when the root tag is already present, as after the old-format branch, so
                // wrapped text is not wrapped twice; an empty file becomes just an empty root
                // element.
                if (!SDbContent.Contains("<" + RootName + ">")) {
                    SDbContent = "<" + RootName + ">" + SDbContent + "</" + RootName + ">";
                }
                this.xml.LoadXml(SDbContent);
            } catch (Exception ex) {
                // A parse failure shows a message and leaves the file as it is: the save below
                // does not run.
                MessageDialog.ShowOk("错误", "XML格式错误：\r\n" + ex.Message);
                return;
            }

            // After an old-format load the save always runs; otherwise it needs isEncrypt set and
            // skipSave false.
            if(isOldVersion) {
                this.Save();
            } else if(this.isEncrypt && !this.skipSave) {
                this.Save();
            }
        }
        #endregion

        #region 地址=====================================================================
        public string GetFtpHost() {
            string rs = this.GetNodeString(this.Node_FtpHostName);
            return rs;
        }

        public List<string> GetFtpHostList() {
            return this.GetList(this.Node_FtpHostName, "\r\n");
        }

        public bool SaveFtpHost(string Ftptxt) {
            bool rs = this.SaveNode(this.Node_FtpHostName, Ftptxt);
            return rs;
        }

        /// <summary>
        /// Joins the entries with splitChar, a carriage return by default, into one node value; an
        /// empty list stores an empty string.
        /// </summary>
        public bool SaveFtpHost(List<string> ftps, string splitChar = "\r") {
            return this.SaveNode(this.Node_FtpHostName, string.Join(splitChar, ftps.ToArray()));
        }
        #endregion

        #region 设置======================================================================
        public string GetFtpSetting() {
            string rs = this.GetNodeString(this.Node_Setting);
            return rs;
        }

        public bool SaveFtpSetting(string Ftpsettingtxt) {
            bool rs = this.SaveNode(this.Node_Setting, Ftpsettingtxt);
            return rs;
        }

        public bool SaveFtpSetting(List<string> ftps, string splitChar = "\r") {
            return this.SaveNode(this.Node_Setting, string.Join(splitChar, ftps.ToArray()));
        }

        #endregion

        #region 文件======================================================================
        public string GetFtpTask() {
            string rs = this.GetNodeString(this.Node_Task);
            return rs;
        }

        public bool SaveFtpTask(string Ftptxt) {
            bool rs = this.SaveNode(this.Node_Task, Ftptxt);
            return rs;
        }
        #endregion

        #region 成员属性 非数据库部分=====================================================
        protected string Node_FtpHostName;
        private bool skipSave;
        private string Node_Setting;
        private string Node_Task;
        /// <summary>
        /// Markers of the older layout, taken from the string table; LoadDb swaps each pair for
        /// tags of the host or setting node.
        /// </summary>
        private static readonly string OldHostStart = global::StringTable.StringLookup.GetText2(23252);
        private static readonly string OldHostEnd = global::StringTable.StringLookup.GetText2(23278);
        private static readonly string OldSettingStart = global::StringTable.StringLookup.GetText2(23302);
        private static readonly string OldSettingEnd = global::StringTable.StringLookup.GetText2(23320);
        #endregion

        #region 类构造=====================================================
        /// <summary>
        /// The node names are set after the base constructor, so they are not yet set during any
        /// load the base runs.
        /// </summary>
        public FtpSetting() : base() {
            this.Node_FtpHostName = "Soft";
            this.skipSave = false;
            this.Node_Setting = "Settings";
            this.Node_Task = "Tasks";
        }
        #endregion
    } // class_end
} // namespace_end
