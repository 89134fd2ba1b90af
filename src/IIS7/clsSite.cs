/*
 * Holds one web site's settings (name, physical path, bindings, 32-bit flag, ASP parent-path flag
 * and 301 redirect target) as a bindable grid row, and converts them to and from a line of
 * space-separated fields. Lines for several sites are joined with " |and| ". Bindings live in
 * _Domain as "ip:port:host" entries joined by ';'. They are normalized by DomainReset whenever the
 * Domain property is set, and by ConvertBindDomain when a text line is parsed. Sites can also be
 * filled from a Microsoft.Web.Administration.Site through IISHelper lookups, where most failed
 * lookups just leave a default. Both flags are stored as bools but shown and exchanged as the
 * strings "是"/"否".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net;

namespace IIS7
{
    /// <summary>
    /// DisplayName gives each grid column its caption and Browsable(false) hides the alias
    /// properties. Setters raise change notifications through BindingBase's OnPropertyChanged or
    /// SetProperty so a bound grid refreshes.
    /// </summary>
    public class clsSite : BindingBase
    {
        /// <summary>
        /// Read-only action column whose text never changes; it has no backing field and is not
        /// part of the text format or equality.
        /// </summary>
        [DisplayName("操作")]
        public string ModifyString
        {
            get
            {
                return "修改";
            }
        }
        private bool _Checked=false;
        /// <summary>
        /// Selection state for the grid only; it is not written by ToString, not copied by Copy or
        /// Colne, and not compared by IsEqual.
        /// </summary>
        [DisplayName("选择")]
        public bool Checked
        {
            get
            {
                return _Checked;
            }
            set
            {
                _Checked = value;
                this.OnPropertyChanged("Checked");
            }
        }
        private string _State="";
        /// <summary>
        /// Set by Copy(Site) to "启动" or "停止" from the site's running state; copied between objects
        /// but ignored by IsEqual and the text format.
        /// </summary>
        [DisplayName("状态")]
        public string State
        {
            get
            {
                return _State;
            }
            set
            {
                _State =  value;
                this.OnPropertyChanged("State");
            }
        }
        private string _Name = "";
        [DisplayName("网站名称")]
        public string Name
        {
            get
            {
                return (_Name);
            }
            set
            {
                _Name = value;
                this.OnPropertyChanged("Name");
            }
        }
        private string _PhyPath = "";
        [DisplayName("网站路径")]
        public string PhyPath
        {
            // Reading normalizes the stored value in place: null becomes "" and each doubled
            // backslash collapses to one, e.g. "D:\\web\\a" reads as "D:\web\a". Later reads and
            // comparisons see the cleaned value.
            get
            {
                if (_PhyPath == null) _PhyPath = "";
                _PhyPath = _PhyPath.Replace(@"\\", @"\");
                return _PhyPath;
            }
            set
            {
                this.SetProperty( ref _PhyPath, value, "PhyPath");
            }
        }

        private string _Domain = "";
        [DisplayName("网站域名(主机名)")]
        public string Domain
        {
            // Returns "" rather than null, so callers such as IsRight can call Trim on the result.
            get
            {
                string str = "";
                if (_Domain != null && _Domain != "")
                    str = _Domain;
                return str;
            }
            set
            {
                 // Every assignment, including those in Copy and Colne, passes through
                 // DomainReset. FromString instead writes _Domain directly after
                 // ConvertBindDomain, so it raises no change notification.
                 _Domain = DomainReset(value);
                 this.OnPropertyChanged("Domain");
                
            }
        }
        private bool _En32Bit=false;
        [DisplayName("是否启用32位")]
        public string En32Bit
        {
            get
            {
                // Only the exact string "是" sets the flag; any other value, including "true" or
                // "yes", clears it.
                string rns = "否" ;
                if (_En32Bit) rns = "是" ; 
                return rns;
            }
            set
            {
                if (value == "是") _En32Bit = true; else _En32Bit = false;
                this.OnPropertyChanged("En32Bit");
            }
        }
        /// <summary>
        /// Raw flag for callers that need a bool rather than the display string.
        /// </summary>
        public  bool IsEn32Bit(){
            return _En32Bit;
        }
        private bool _EnAsp = false;
        public bool IsEnAsp()
        {
            return _EnAsp;
        }
        [DisplayName("是否启用ASP父路径")]
        public string EnAsp
        {
            get
            {
                string tp = "否";
                if (_EnAsp) tp = "是";
                return tp;

            }
            set
            {
                // Cleared first so that any value other than "是" leaves the flag false.
                _EnAsp = false ;
                if (value == "是") _EnAsp = true;
                this.OnPropertyChanged("EnAsp");
            }
        }

        //Name, PhyPath, EnAsp 的别名; 不作为表格列
        [Browsable(false)]
        public string SiteName
        {
            get
            {
                return Name;
            }
        }
        [Browsable(false)]
        public string SitePath
        {
            get
            {
                return PhyPath;
            }
        }
        [Browsable(false)]
        public string Base_Dir
        {
            get
            {
                return PhyPath;
            }
        }
        //ASP父路径, 取值 "enable"/"disable"
        [Browsable(false)]
        public string AspParentPath
        {
            get
            {
                // Setting this goes through EnAsp, so the "EnAsp" notification is raised; any
                // value other than "enable" clears the flag.
                return _EnAsp ? "enable" : "disable";
            }
            set
            {
                EnAsp = value == "enable" ? "是" : "否";
            }
        }

        private string _Redirect301 = "";
        [DisplayName("301指向新域名")]
        public string Redirect301
        {
            get
            {
                // An empty target reads as "无", so ToString and IsEqual see "无" rather than an
                // empty field.
                string str = "无";
                if (_Redirect301 != null && _Redirect301 != "") str = _Redirect301;
                

                return str;
            }
            set
            {
                if (value == "无") value = "";
                if (value.ToLower() == "http://") value = "";
                if (value.ToLower() == "{redirect_none}") value = "";
                this.SetProperty(ref   _Redirect301  , value, "Redirect301");
            }
        }
        /// <summary>
        /// Split_Row joins whole site lines, Split_Col joins the fields within one line, and
        /// Split_domain joins the bindings inside the domain field.
        /// </summary>
        public static string Split_Row = " |and| ";
        public static char Split_Col = ' ';
        public static char Split_domain = ';';
        public static int Columns = 6;
        public static int ColumnLeast = 5;

        public bool IsFind = false;

        //建立对象
        public clsSite()
        {
            
        }
        //按字符串建立对象
        public clsSite(string str)
        {
            // Parses one text line in ToString's column order; see FromString.
            FromString(str);
        }
        //输出字段头
        public static string ToHeader()
        {
            // Column captions in the same order ToString writes fields; IsHeader compares a line
            // against this text.
            return "网站名称" + Split_Col + "物理路径" + Split_Col + "绑定域名" + Split_Col + "32位应用程序" + Split_Col + "启用Asp父路径" + Split_Col + "重定向";
        }
        //转化为String
        public string ToString()
        {
            // Uses the raw _Domain, whose bindings are joined by ';' with no spaces, so the line
            // keeps its six space-separated fields. An empty redirect is written as "无".
            string str = Name + Split_Col + PhyPath + Split_Col + _Domain + Split_Col + En32Bit + Split_Col + EnAsp + Split_Col + Redirect301;
            
            return str;
        }
        //按行读取
        public void FromString(string str)
        {
            // A line without a space but with "{separator_2}" has that token turned into spaces.
            // The replaced line then contains a space, so the "{separator_4}" check below is
            // skipped.
            if (!str.Contains(Split_Col.ToString()) && str.Contains("{separator_2}"))
            {
                str = str.Replace("{separator_2}", Split_Col.ToString());
            }
            if (!str.Contains(Split_Col.ToString()) && str.Contains("{separator_4}"))
            {
                str = str.Replace("{separator_4}", Split_Col.ToString());
            }

            // Fields are taken by position. A line with fewer than six fields leaves the later
            // properties at their current values, and fields past the sixth are ignored.
            string[] fields = str.Split(Split_Col);
            if (fields.Length > 0)
            {
                Name = fields[0].Trim();
            }
            if (fields.Length > 1)
            {
                PhyPath = fields[1].Trim(); 
            }
            if (fields.Length > 2)
            {
                // The binding text is normalized by ConvertBindDomain and stored without the
                // DomainReset pass the Domain setter would apply.
                _Domain = ConvertBindDomain(fields[2].Trim());
            }
            if (fields.Length > 3)
            {
                En32Bit = fields[3].Trim();
            }
            if (fields.Length > 4)
            {
                EnAsp = fields[4].Trim();
            }
            if (fields.Length > 5)
            {
                Redirect301 = fields[5].Trim();
            }
        }
        //增加域名
        public void AddDomain(string nDom)
        {
           
            // Appends as-is with a ';' separator; no normalization or duplicate removal happens.
            // GetSitesFromString relies on this to merge the bindings of repeated lines.
            if (_Domain != "") _Domain += Split_domain.ToString();
            _Domain += nDom;
        }
        //按;返回域名列表
        public List<string> DomainList()
        {
            List<string> rns = new List<string>();
            string[] diss = _Domain.Split(Split_domain);
            foreach (string ds in diss)
            {
                // Empty pieces from a leading, trailing or doubled ';' are skipped.
                if (ds == "") continue;
                string[] bs = new string[3];
                bs[2] = "";
                bs[1] = "";
                bs[0] = "";
                if (ds.Contains(":"))
                {

                    string[] ar = ds.Split(':');
                    if (ar.Length > 0) bs[0] = ar[0];
                    if (ar.Length > 1) bs[1] = ar[1];
                    if (ar.Length > 2) bs[2] = ar[2];
     
                    //强制80端口
                    if( WebSetting.Instance.ForceToStar80 )
                    {
                        if (bs[0].Trim() == "") bs[0] = "*";
                        bs[1] = "80";
                    }
                    
                }
                else
                {
                    bs[0] = "*";
                    bs[1] = "80";
                    bs[2] = ds;
                }
                rns.Add(bs[0]+":" + bs[1]+":" + bs[2]);
            }
            return rns;
        }
        //返回网址列表
        public List<string> DomainUrl()
        {
            List<string> rns = new List<string>();
            List<string>  dms = DomainList();
            foreach (string dm in dms)
            {
                string[] parts = dm.Split(':');
                if( parts.Length > 2  )
                { 
                    if (parts[2].Trim() != "")
                        rns.Add(parts[0] + ":" + parts[1] + ":" + parts[2]);
                    else rns.Add(parts[0] + ":" + parts[1]);
                }
                else   rns.Add(parts[0]+":"+parts[1]);
            }
            return rns;
        }
        //获得域名显示字符串
        public string DomainShowString(string vrLf = "#")
        {
            string rns ="";
            List<string> ds = DomainUrl();

            foreach (string d in ds)
            {
                if (rns != "") rns += vrLf;
                rns += d;
            }
            return rns;
        }
        //修整域名
        public string DomainReset(string str)
        {
            // Only one of "{separator_1}" and "{separator_2}" is replaced, with the first taking
            // precedence. "{separator_3}" is always replaced with a space.
            if (str.Contains("{separator_1}"))
                str = str.Replace("{separator_1}", " ");
            else if (str.Contains("{separator_2}"))
                str = str.Replace("{separator_2}", " ");
            str = str.Replace("{separator_3}", " ");
            string[] strs;
            // A ';' separates entries as a space does, so a list in the stored form reads back
            // the same.
            strs = str.Split((" " + Split_domain).ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            string entry = "";
            string[] bs = new string[3];
            List<string> rns = new List<string>();
            bool bl;
            for (int i = 0; i < strs.Length; i++)
            {
                bs[0] = "";
                bs[1] = "";
                bs[2] = "";
                string ds = strs[i];
                // Entries that already have ':' keep their first three parts unchanged, with no
                // port default applied.
                if (ds.Contains(":"))
                {
                    string[] parts = ds.Split(':');
                    if (parts.Length > 0) bs[0] = parts[0];
                    if (parts.Length > 1) bs[1] = parts[1];
                    if (parts.Length > 2) bs[2] = parts[2];
                }
                else
                {
                    bl = IPAddress.TryParse(ds, out var addressParsed);
                    if (bl)
                    {
                        bs[0] = ds;
                    }
                    else
                    {
                        bs[0] = "*";
                        bs[2] = ds;
                    }
                    bs[1] = "80";
                }
                if (bs[2].Trim() != "")
                    entry = bs[0] + ":" + bs[1] + ":" + bs[2];
                else
                    entry = bs[0] + ":" + bs[1];

                // Duplicate entries are compared after formatting, so "a.com" and "*:80:a.com"
                // collapse to one entry; the first position is kept.
                if (rns.Contains(entry)) continue;
                rns.Add(entry);
            }
            string rns2 = string.Join(Split_domain.ToString(), rns.ToArray());
            return  rns2;
        }
        //是否标题行
        public bool IsHeader(string Txt)
        {
            bool rns = false;
            // The whole trimmed line must match the header text exactly, including case and single
            // spaces.
            if (Txt.Trim() == ToHeader())
            {
                rns = true;
            }
            return rns;
            
        }

        //判断是否是正确设置
        public bool IsRight()
        {

            bool rns = false;
            // A site counts as complete when name, path and at least one binding are non-blank;
            // the flags and redirect are not checked.
            if (Name.Trim() != "" && PhyPath.Trim() != "" && Domain.Trim() != "")
            {
                rns = true;
            }
            return rns;
            
        }

        //Copy 其他对象
        public void Copy(clsSite s)
        {

            // Copies through the setters, so the domain passes through DomainReset again and
            // change notifications fire. Checked is not copied.
            Name = s.Name;
            Domain = s.Domain;
            En32Bit = s.En32Bit;
            EnAsp = s.EnAsp;
            Redirect301 = s.Redirect301;
            PhyPath = s.PhyPath;
            State = s.State;
        }

        public void Copy(Microsoft.Web.Administration.Site s)
        {
            // A null site leaves this object unchanged. The domain lookup is not wrapped, so its
            // exception reaches the caller. The other lookups fall back: both flags to "否", the
            // state to "停止", and the path and redirect keep their previous values.
            if (s == null) return;

            Name =  s.Name;

            Domain = IISHelper.Instance.GetDomain(s.Name);

            En32Bit = "否";
            try
            {
                bool bl = IISHelper.Instance.GetEn32Bit(s.Name);
                if(bl)
                {
                    En32Bit = "是";
                }
            }
            catch 
            { 
            }

            EnAsp = "否";
            try
            {
                bool bl = IISHelper.Instance.GetEnAsp(s.Name);
                if (bl)
                {
                    EnAsp = "是";
                }
            }
            catch 
            { 
            }

            try
            {
                PhyPath = IISHelper.Instance.GetPath(s.Name);

            }
            catch
            {
                ;
            }

            try
            {
                // The redirect lookup is keyed by the physical path, so it must run after PhyPath
                // has been fetched.
                Redirect301 = IISHelper.Instance.Get301Redirect(PhyPath);
            }
            catch 
            {
                ;
            }

            this.State = "停止";
            try
            {
                bool bl = IISHelper.Instance.GetState(s.Name);
                if (bl)
                {
                    State = "启动";
                }
            }
            catch
            { 

            }
            return;
        }
        //从WebSite构建
        public static clsSite Colne(Microsoft.Web.Administration.Site s)
        {
            // If the first copy yields no bindings or no path, the site is fetched again by name
            // through IISHelper.GetSite and copied over the first result. If that fetch returns
            // null, the first result stands.
            clsSite newSite = new clsSite();

            newSite.Copy(s);

            if (newSite.Domain == "" || newSite.PhyPath == "")
            {
                s = IISHelper.Instance.GetSite(s.Name);
                newSite.Copy(s);
            }

            return newSite;
        }
        //从对象构建
        public static clsSite Colne(clsSite s)
        {
            // Builds a new object with the same fields Copy(clsSite) sets; Checked and IsFind
            // start at their defaults.
            clsSite nc = new clsSite();
            nc.Name = s.Name;
            nc.Domain = s.Domain;
            nc.En32Bit = s.En32Bit;
            nc.EnAsp = s.EnAsp;
            nc.Redirect301 = s.Redirect301;
            nc.PhyPath = s.PhyPath;
            nc.State = s.State;
            return nc;
        }
        //和别的网站相等么
        public bool IsEqual(clsSite A)
        {
            // Compares the six text-format fields through their getters with case-sensitive string
            // equality, so a null and an empty domain compare equal, as do a null and an empty
            // redirect. State and Checked are ignored.
            bool rns = false;

            if (Name != A.Name)
                return rns;

            if (Domain != A.Domain)
                return rns;

            if (En32Bit != A.En32Bit)
                return rns;

            if (EnAsp != A.EnAsp)
                return rns;

            if (PhyPath != A.PhyPath)
                return rns;

            if (Redirect301 != A.Redirect301)
                return rns;

            rns = true;
            return rns;
         
        }
        //输出为表格格式
        public string ToOutPutText()
        {
            // Writes one line per binding and repeats the other fields. For example, two bindings
            // give "n p *:80:a.com 否 否 无 |and| n p *:80:b.com 否 否 无". GetSitesFromString merges
            // such lines back by name.
            string rns = "";
            List<string> urls = DomainUrl();
            if(urls.Count > 0)
            {
                foreach (string url in urls)
                {
                    rns = rns + (rns == "" ? "" : Split_Row) + Name + Split_Col + PhyPath + Split_Col + url + Split_Col + En32Bit + Split_Col + EnAsp + Split_Col + Redirect301;

                }
                return rns;
            }

           // With no bindings the domain field is empty, so two column separators sit side by side
           // and the line still has six fields.
           return Name +Split_Col + PhyPath +Split_Col + Split_Col + En32Bit + Split_Col + EnAsp + Split_Col + Redirect301;
        }

        public static string ToOutPutText(List<clsSite> sts)
        {
            // Site outputs are joined with Split_Row; an empty list gives "".
            string rns = "";
            foreach (clsSite s in sts)
            {
                if (rns != "") rns += Split_Row;
                rns += s.ToOutPutText();
            }
            return rns;

        }
        //转化为数据表
        public static DataTable ToTable(List<clsSite> sts)
        {
            // Column order matches ToHeader. The binding column holds the ';'-joined Domain value,
            // not the per-binding URLs.
            DataTable tb = new DataTable();

            tb.Columns.Add("网站名称");
            tb.Columns.Add("物理路径");
            tb.Columns.Add("绑定域名");
            tb.Columns.Add("32位应用程序");
            tb.Columns.Add("启用Asp父路径");
            tb.Columns.Add("重定向");
            
            foreach (clsSite s in sts)
            {
                DataRow rw = tb.NewRow();
                rw[0] = s.Name;
                rw[1] = s.PhyPath;
                rw[2] = s.Domain;
                rw[3] = s.En32Bit;
                rw[4] = s.EnAsp;
                rw[5] = s.Redirect301;
                tb.Rows.Add(rw);

            }
            return tb;

        }
        //输出表格文本
        public static string GetTableText(DataTable Tb)
        {

            // Cells are joined with Split_Col and rows with Split_Row. A table with no rows gives
            // "".
            string rns = "";
            string row = "";
            foreach (DataRow dr in Tb.Rows)
            {
                row = "";
                for (int i = 0; i < Tb.Columns.Count; i++)
                {
                    if (row != "") row += Split_Col;
                    row += dr[i].ToString();
                }
                if (rns != "") { rns += Split_Row + row; }
                else { rns = row; }

            }
            return rns;
        }

        //是否相等
        public static bool IsEqual(clsSite A,clsSite B)
        {
            return A.IsEqual(B);
        }


        //返回列表的字符串
        public static string GetStringFromList(List<clsSite>sts)
        {
            // Produces the ToString lines joined by Split_Row, the form GetSitesFromString reads
            // back.
            if (sts.Count < 1) return ""; 
            string rns = "";
            foreach (clsSite s in sts)
            {
                if (rns != "") rns += Split_Row;
                rns += s.ToString();
            }
            return rns;
        }
        //从字符串中得到站点列表
        public static List<clsSite> GetSitesFromString(string str, ref string Err)
        {

            List<clsSite> rns = new List<clsSite>();
            // Empty items from doubled or edge separators are dropped before parsing.
            string[] items = str.Split(new string[] { Split_Row }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string item1 in items)
            {
                string item = item1;
                clsSite nSite = new clsSite(item);
                // Sites are matched by Name with case-sensitive equality. The first line for a
                // name creates the site, and later lines either add bindings or are rejected.
                clsSite oSite = rns.Find(m => m.Name == nSite.Name);
                if (oSite == null)
                {
                    rns.Add(nSite);
                
                }
                else
                {
                    if (nSite.PhyPath == oSite.PhyPath)
                    {
                        // A repeated name with the same path adds its already-normalized bindings;
                        // duplicates between the lines are kept.
                        oSite.AddDomain(nSite.Domain );
                    }
                    else
                    {
                        // A repeated name with a different path is discarded and described in Err.
                        // Err is appended to, never cleared, so messages from several calls
                        // accumulate.
                        Err = Err + "<br> " + item + " 在导入中导致站点对应目录不一致,请检查导入文件  <br> ";
                    }
                }
            }
            return rns;
        }

        //转换绑定值
        public static string ConvertBindDomain(string Txt)
        {
            string[] strs = Txt.Replace(Split_domain.ToString(), " ").Replace("http://", "").Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            List<string> lt = new List<string>();
            for (int i = 0; i < strs.Length; i++)
            {
                string ns = strs[i];
                if (ns.Trim() == "") continue;

                // Up to three ':' parts fill the ip, port and host slots in that order; further
                // parts are ignored.
                string[] ds = ns.Split(':');
                string[] ss = new string[3];
                ss[0] = "";
                ss[1] = "";
                ss[2] = "";
                if (ds.Length > 0)
                    ss[0] = ds[0];
                if (ds.Length > 1)
                    ss[1] = ds[1];
                if (ds.Length > 2)
                    ss[2] = ds[2];

                //强制80端口
                if (WebSetting.Instance.ForceToStar80)
                {
                    // The port is forced before the swaps below, so the forced value sits in the
                    // port slot when they run.
                    ss[1] = "80";
                }

                if (!NetHelper.IsCorrectIP(ss[0]) && NetHelper.IsCorrectIP(ss[2]))
                {
                    string tmp = ss[2];
                    ss[2] = ss[0];
                    ss[0] = tmp;
                }
                // An IP found in the port slot moves to the front, and the first slot's text moves
                // into the port slot.
                if (!NetHelper.IsCorrectIP(ss[0]) && ss[0] != "*" && NetHelper.IsCorrectIP(ss[1]))
                {
                    string tmp = ss[1];
                    ss[1] = ss[0];
                    ss[0] = tmp;
                }
                // A bare host name with no host part moves into the host slot, and the IP becomes
                // "*", meaning all addresses. A leading "*" stays, with no host name.
                if (!NetHelper.IsCorrectIP(ss[0]) && ss[0] != "*" && (ss[2] == "" || ss[2] == "*"))
                {
                    ss[2] = ss[0];
                    ss[0] = "*";
                }
                // An empty IP slot, as in ":8080:a.com", becomes "*".
                if (ss[0] == "") ss[0] = "*";

                int n = 80;
                // A port that is not an integer, including an empty one, becomes 80. Any integer
                // passes, e.g. "8080" is kept.
                bool bl = int.TryParse(ss[1],out n);
                    
                if(bl == false)
                {
                    ss[1] = "80";
                }

                if (ss[2].Trim() != "")
                    lt.Add(string.Join(":", ss));
                else
                    lt.Add(ss[0] + ":" + ss[1]);
            }
            string rns = string.Join(Split_domain.ToString(), lt.ToArray());
            return rns;
        }
    }
}
