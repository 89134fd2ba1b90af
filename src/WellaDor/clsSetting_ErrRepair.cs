/*
 * Holds the MySql, IIS and copy tracking settings and stores them as one delimited text value
 * under a single node of ClsData.DB. Save writes ten values in a fixed order, joined by
 * itemSeparator, with the site names joined by siteSeparator as the seventh value. Load splits
 * that text back by position and assigns only the positions present, so shorter stored text leaves
 * the later fields at their current values. ToBool and Toint turn bad pieces into fallbacks
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using IIS7;
namespace WellaDor
{
    /// <summary>
    /// MySql+IIS跟踪设置
    /// </summary>
    public class clsSetting_ErrRepair
    {
        /// <summary>
        /// Save writes this text literally, but Load passes it to Regex.Split, which reads it as a
        /// regular expression pattern.
        /// </summary>
        private string itemSeparator; //各项设置之间的分隔符
        private string siteSeparator; //站点之间的分隔符

        /// <summary>
        /// Static, so every instance reads and writes the same node.
        /// </summary>
        private static string settingsNode = StringTable.StringLookup.GetText2(13684); //保存设置的节点名

        /// <summary>
        /// 是否开启MySql跟踪
        /// </summary>
        public bool MySql_isRun;

        public bool MySql_isLog; //是否记录操作日志到LOG里

        public int MySql_SplitSeconds; //时间分割(默认秒)


        /// <summary>
        /// IIS站点误删自动修复跟踪是否有效
        /// </summary>
        public bool IIS_isRun;

        public bool IIS_isLog; //是否记录操作日志到LOG里

        public int IIS_SplitSeconds; //时间分割(默认秒)

        /// <summary>
        /// 选上误删跟踪的站点
        /// </summary>
        public List<string> sites;



        /// <summary>
        /// 是否开启复制跟踪
        /// </summary>
        public bool Copy_isRun;

        public bool Copy_isLog; //是否记录操作日志到LOG里

        public int Copy_SplitSeconds; //时间分割(默认秒)


        /// <summary>
        /// Defaults are all tracking off, 5-second intervals and no sites. Load keeps these for any
        /// position the stored text lacks.
        /// </summary>
        public clsSetting_ErrRepair()
        {
            MySql_isRun = false;
            MySql_isLog = false;
            MySql_SplitSeconds = 5;
            IIS_isRun = false;
            IIS_isLog = false;
            IIS_SplitSeconds = 5;
            sites = new List<string>();
            Copy_isRun = false;
            Copy_isLog = false;
            Copy_SplitSeconds = 5;
            itemSeparator = StringTable.StringLookup.GetText2(13672);
            siteSeparator = StringTable.StringLookup.GetText2(13678);
        }


        public void Load()
        {
            // Missing or empty text returns at once and keeps every current value.
            string txt = IIS7.ClsData.DB.GetNodeString(settingsNode);

            if (txt == null || txt == "")
            {
                return;
            }
            string[] arr = Regex.Split(txt, itemSeparator);
            bool ok = arr.Length > 0;
            if (ok)
            {
                MySql_isRun = ToBool(arr[0]);
            }

            bool ok1 = arr.Length > 1;
            if (ok1)
            {
                MySql_isLog = ToBool(arr[1]);
            }

            bool ok12 = arr.Length > 2;
            if (ok12)
            {
                // An unparsable MySql interval falls back to 0, while the IIS and copy intervals
                // fall back to 5. For example, "x" here gives 0.
                MySql_SplitSeconds = Toint(arr[2], 0);
            }

            bool ok2 = arr.Length > 3;
            if (ok2)
            {
                // The IIS values are read only in nested order, so index 4 is read only when index
                // 3 exists.
                IIS_isRun = ToBool(arr[3]);
                bool ok23 = arr.Length > 4;
                if (ok23)
                {
                    IIS_isLog = ToBool(arr[4]);

                    bool ok235 = arr.Length > 5;
                    if (ok235)
                    {
                        IIS_SplitSeconds = Toint(arr[5], 5);
                    }
                }
            }


            // Index 6 is the site list. Save puts it at array slot 12 because separators take the
            // odd slots.
            bool ok3 = arr.Length > 6;
            if (ok3)
            {
                // An empty site list is saved as empty text, which loads back as an empty list.
                string[] siteArr = Regex.Split(arr[6], siteSeparator);

                // Any sites already in the list are replaced. For example, "a", siteSeparator, "b"
                // loads as the two entries "a" and "b".
                sites.Clear();
                if (arr[6] != "")
                    sites.AddRange(siteArr);

                bool ok35 = arr.Length > 7;
                if (ok35)
                {
                    Copy_isRun = ToBool(arr[7]);

                    bool ok4 = arr.Length > 8;
                    if (ok4)
                    {
                        Copy_isLog = ToBool(arr[8]);

                        bool ok5 = arr.Length > 9;
                        if (ok5)
                        {
                            Copy_SplitSeconds = Toint(arr[9], 5);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// bool.Parse matches "True" and "False" without regard to case, which fits bool.ToString.
        /// Null or any other text gives false.
        /// </summary>
        public bool ToBool(string v)
        {
            bool ok = false;
            try
            {
                ok = bool.Parse(v);
            }
            catch
            {
                return false;
            }
            return ok;
        }


        /// <summary>
        /// Null, non-numeric or out-of-range text returns def.
        /// </summary>
        public int Toint(string v, int def = 0)
        {
            int ret = def;
            try
            {
                ret = int.Parse(v);
            }
            catch
            {
                return def;
            }
            return ret;
        }


        /// <summary>
        /// Values fill the even slots and separators the odd ones. With no separator after slot 18,
        /// Load's split gives exactly ten pieces, index i holding slot 2i.
        /// </summary>
        public void Save()
        {
            string[] arr = {
                MySql_isRun.ToString(), itemSeparator, //0
                MySql_isLog.ToString(), itemSeparator, //2
                MySql_SplitSeconds.ToString(), itemSeparator, //4

                IIS_isRun.ToString(), itemSeparator, //6
                IIS_isLog.ToString(), itemSeparator, //8
                IIS_SplitSeconds.ToString(), itemSeparator, //10


                string.Join(siteSeparator, sites), itemSeparator, //12

                Copy_isRun.ToString(), itemSeparator, //14
                Copy_isLog.ToString(), itemSeparator, //16
                Copy_SplitSeconds.ToString(), //18
            };

            string txt = string.Concat(arr);
            IIS7.ClsData.DB.SaveNode(settingsNode, txt, true);
        }
    }
}
