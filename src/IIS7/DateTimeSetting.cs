/*
 * Holds one recurring schedule: a start time, an interval count and unit, seven weekday flags, an
 * enable flag, a last-run time and an action parameter string. Setting SplitNum or SplitUnit
 * recomputes a cached interval in seconds, which NextRunTime and ShouldRun use to decide when the
 * action is due. ToString and FromString turn the whole setting into one separator-joined line and
 * back, and Save and Load store that line under a node name built from Name. Action parameters
 * live in one string joined by a second resource separator and are read back by index.
 */
using System;
using System.Text.RegularExpressions;

namespace IIS7
{
    public class DateTimeSetting
    {
        /// <summary>
        /// Anchor for every schedule test: due times are whole interval multiples counted from
        /// here, or must match its second, minute, hour and day fields.
        /// </summary>
        public DateTime StartTime;

        private int _SplitNum = 0;

        private string _SplitUnit = null;

        private bool _IsEnable = false;

        public const string SplitAction = "@\t";

        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
            }
        }

        private string _Name = "";

        /// <summary>
        /// The key is a fixed resource prefix plus Name, so two settings with the same Name share
        /// one stored node.
        /// </summary>
        protected string SaveNodeName
        {
            get
            {
                return GetResourceString(26828) + this._Name;
            }
        }

        public string _ActionString = "";

        /// <summary>
        /// Index 0 is Monday through index 6 Sunday, unlike DayOfWeek where Sunday is 0;
        /// IsEnabelWeekDay does the mapping. All start false, so a fresh setting is never due in
        /// the weekly or interval branches of ShouldRun.
        /// </summary>
        private bool[] EnableDays = new bool[7];

        /// <summary>
        /// Seconds between runs, equal to the unit multiplier times SplitNum; it stays 0 until
        /// SplitNum or SplitUnit is assigned, and 0 makes ShouldRun return false.
        /// </summary>
        private long _Interval = 0;

        /// <summary>
        /// ToString writes this as literal text, while FromString uses it as a regular expression
        /// pattern.
        /// </summary>
        private string Splitor = GetResourceString(26864);

        public DateTimeSetting()
        {

        }

        public DateTimeSetting(string name)
        {
            this.Name = name;
        }

        /// <summary>
        /// Fields absent from a short stored string keep their current values, because FromString
        /// only assigns the parts it finds.
        /// </summary>
        public void Load()
        {
            string ReadString = ClsData.DB.GetNodeString(this.SaveNodeName);
            this.FromString(ReadString);
        }

        public void Save()
        {
            // Without a name the key would be the bare prefix, so nothing is written.
            if (this.Name == "")
                return;
            string SaveString = this.ToString();
            ClsData.DB.SaveNode(this.SaveNodeName, SaveString, true);
        }

        /// <summary>
        /// 间隔数量
        /// </summary>
        public int SplitNum
        {
            get
            {
                return this._SplitNum;

            }
            set
            {
                this._SplitNum = value;

                // Keeps _Interval in step; e.g. SplitNum 10 with the 60-second unit gives 600.
                this.GetInterval();


            }
        }
        /// <summary>
        /// 间隔类型
        /// </summary>
        public string SplitUnit
        {
            get
            {
                // A null unit reads back as the default resource unit, the same default
                // GetInterval falls back to.
                if (this._SplitUnit == null)

                    this._SplitUnit = GetResourceString(17092);

                return this._SplitUnit;



            }
            set
            {

                this._SplitUnit = value;

                this.GetInterval();



            }



        }
        //是否有效
        public bool IsEnable
        {
            get
            {
                return this._IsEnable;

            }
            set
            {

                this._IsEnable = value;



            }
        }
        //执行动作字符串
        public string ActionString
        {
            get
            {
                return this._ActionString;
            }
            set
            {
                this._ActionString = value;
            }
        }
        //获取是否允许日
        public bool GetEnDay(int weekday)
        {
            return this.EnableDays[weekday];
        }

        public void setEnDay(int weekday, bool Chose = false)
        {
            this.EnableDays[weekday] = Chose;

        }
        /// <summary>
        /// 获取选中的倍数 比如选中10天
        /// </summary>
        private void GetInterval()
        {
            int multi = 1;

            if (this.SplitUnit == null || this.SplitUnit == "")
                this.SplitUnit = GetResourceString(17092);

            // Units are matched with Contains, so a unit string holding several of these texts
            // sets several flags.
            bool EnSec = this.SplitUnit.Contains(GetResourceString(4068));
            bool EnMinu = this.SplitUnit.Contains(GetResourceString(17092));
            bool Enhour = this.SplitUnit.Contains(GetResourceString(17086));
            bool EnDay = this.SplitUnit.Contains(GetResourceString(17080));
            bool EnWeek = this.SplitUnit.Contains(GetResourceString(21880));
            bool EnMonth = this.SplitUnit.Contains(GetResourceString(21886));
            bool EnYear = this.SplitUnit.Contains(GetResourceString(21892));

            // Tests run from smallest to largest multiplier and each overrides the last, so the
            // largest match wins; a unit matching none keeps multiplier 1.
            if (EnSec)
                multi = 1;
            if (EnMinu)
                multi = 60;//一分钟   
            if (Enhour)
                multi = 60 * 60; //一小时
            if (EnDay)
                multi = 3600 * 24; //一天
            if (EnWeek)
                multi = 3600 * 24 * 7; //一周
            if (EnMonth)
                multi = 3600 * 24 * 30;//一月
            if (EnYear)
                multi = 3600 * 24 * 30;

            this._Interval = multi * this.SplitNum;

        }

        public DateTime NextRunTime
        {
            get
            {
                // A zero count means no schedule, reported as never due.
                if (this.SplitNum == 0)
                    return DateTime.MaxValue;

                TimeSpan tm_span = DateTime.Now - this.StartTime;
                double Sec = tm_span.TotalSeconds;

                // Now lies exactly on a due point, so it is itself the next run.
                if (Sec % this._Interval == 0)
                    return DateTime.Now;

                // Rounds elapsed seconds up to the next interval boundary; e.g. start 08:00:00,
                // interval 600, now 08:25:00 gives 1500 seconds, Floor(2.5)+1 = 3, so 08:30:00.
                // When now is within one interval before StartTime the result is StartTime.
                return StartTime.AddSeconds((Math.Floor(Sec / this._Interval) + 1) * this._Interval);
            }
        }

        public DateTime LastRunTime
        {
            get
            {
                return this._LastRunTime;
            }
            set
            {
                this._LastRunTime = value;
            }
        }

        private DateTime _LastRunTime;

        public bool ShouldRun(string tm = "")
        {
            // An empty string means the current moment; other text goes through DateTime.Parse,
            // which throws on text it cannot read.
            if (tm == "")
                return this.ShouldRun(DateTime.Now);

            return this.ShouldRun(DateTime.Parse(tm));

        }

        public bool ShouldRun(DateTime tm = new DateTime())
        {
            // This also protects the modulo tests below: _Interval is 0 whenever SplitNum is 0, so
            // SplitNum is never a zero divisor there.
            if (this._Interval == 0)
                return false;

            // The default value stands for now, so DateTime.MinValue itself can't be tested.
            if (tm == new DateTime())
                tm = DateTime.Now;

            bool sec = (this.StartTime.Second == tm.Second);
            bool min = (this.StartTime.Minute == tm.Minute);
            bool hour = (this.StartTime.Hour == tm.Hour);
            bool day = (this.StartTime.Day == tm.Day);
            int sec_diff = 0;

            // Unlike GetInterval these use exact equality, so a unit that merely contains one of
            // these texts falls through to the plain interval test.
            bool EnWeek = (this.SplitUnit == GetResourceString(21880));
            bool EnMonth = (this.SplitUnit == GetResourceString(21886));
            bool EnYear = (this.SplitUnit == GetResourceString(21892));

            if (EnWeek)
            {
                // Weekly runs fire at StartTime's time of day on every enabled weekday; SplitNum
                // plays no part here.
                return sec && min && hour && IsEnabelWeekDay(tm);
            }
            else if (EnMonth)
            {
                int gap_mon = (tm.Year - this.StartTime.Year) * 12 + (tm.Month - this.StartTime.Month);
                // Example: start on 15 January with SplitNum 3; on 15 April at the same time
                // gap_mon is 3, so it runs. A start day a month lacks, such as 31 in April, never
                // matches in that month.
                return sec && min && hour && day && (gap_mon % this._SplitNum == 0);
            }
            else if (EnYear)
            {
                int gap_mon = (tm.Year - this.StartTime.Year) * 12 + (tm.Month - this.StartTime.Month);
                // Runs on the last day of every SplitNum-th month at StartTime's time of day,
                // whatever StartTime's own day is.
                return sec && min && hour && (gap_mon % this._SplitNum == 0) && (tm.Day == this.GetDaysInMonth(tm));
            }

            // For the remaining units the weekday flags filter the plain interval test.
            if (!IsEnabelWeekDay(tm))
                return false;

            TimeSpan tm_span = tm - this.StartTime;
            // The cast drops fractions; e.g. start 08:00:00, interval 600 and tm 08:20:00.4 gives
            // 1200, a multiple, so true. Times before StartTime give a negative difference and
            // false.
            sec_diff = (int)tm_span.TotalSeconds;

            return (sec_diff >= 0 && sec_diff % _Interval == 0);
        }

        private int GetDaysInMonth(DateTime tm)
        {
            int year = tm.Year;
            int month = tm.Month;
            int dayNum;

            // Gregorian leap rule: 2000 gives February 29 days, 1900 gives 28.
            if (month == 9 || month == 4 || month == 6 || month == 11)
            {
                dayNum = 30;
            }
            else if (month == 2)
            {
                if ((year % 4 == 0 && year % 100 != 0) || year % 400 == 0)
                {
                    dayNum = 29;
                }
                else
                {
                    dayNum = 28;
                }
            }
            else
            {
                dayNum = 31;
            }

            return dayNum;
        }

        public bool IsEnabelWeekDay(DateTime tm)
        {

            bool en = false;

            bool fri = (tm.DayOfWeek == DayOfWeek.Friday);
            bool sat = (tm.DayOfWeek == DayOfWeek.Saturday);
            bool sun = (tm.DayOfWeek == DayOfWeek.Sunday);
            bool mon = (tm.DayOfWeek == DayOfWeek.Monday);
            bool tues = (tm.DayOfWeek == DayOfWeek.Tuesday);
            bool wed = (tm.DayOfWeek == DayOfWeek.Wednesday);
            bool thu = (tm.DayOfWeek == DayOfWeek.Thursday);
            // Flags are read by the Monday-first indexes of EnableDays and paired with the
            // matching DayOfWeek tests below.
            bool Dmon = this.GetEnDay(0);
            bool Dtues = this.GetEnDay(1);
            bool Dwed = this.GetEnDay(2);
            bool Dthu = this.GetEnDay(3);
            bool Dfir = this.GetEnDay(4);
            bool Dsat = this.GetEnDay(5);
            bool Dsun = this.GetEnDay(6);

            if (sun && Dsun) en = true;
            if (mon && Dmon) en = true;
            if (tues && Dtues) en = true;
            if (wed && Dwed) en = true;
            if (thu && Dthu) en = true;
            if (fri && Dfir) en = true;
            if (sat && Dsat) en = true;

            return en;


        }

        public string ToString()
        {
            string ret;
            string tmp;
            bool ActionEn = this.IsEnable;

            tmp = ActionEn ? GetResourceString(26874) : GetResourceString(26880);

            // Field order is StartTime, SplitNum, SplitUnit, weekday flags, LastRunTime, enable
            // flag, ActionString; FromString reads the same positions, so a change must be made in
            // both. Dates use the default DateTime text form.
            ret = this.StartTime + Splitor + this.SplitNum + Splitor +
                this.SplitUnit + Splitor + this.GetDateText() + Splitor;

            ret = ret + this.LastRunTime + Splitor + tmp;

            ret = ret + Splitor + this.ActionString;

            return ret;
        }



        private string GetDateText()
        {
            string Res = "";
            int i;
            string TempRes;

            // Writes one enabled or disabled marker per day, Monday first.
            for (i = 0; i < 7; i++)
            {
                bool en = this.EnableDays[i];
                TempRes = "";

                if (en)
                    TempRes = TempRes + GetResourceString(26874);
                else
                    TempRes = TempRes + GetResourceString(26880);


                Res = Res + TempRes;
            }
            return Res;
        }

        private void SetDateText(string text)
        {
            // Starts from all days off, so a shorter text disables the days it lacks; characters
            // past the seventh are ignored.
            this.EnableDays = new bool[7];

            int i = 0;

            for (i = 0; i < text.Length; i++)
            {
                // Each day is read back as a single character and compared with the enabled
                // marker.
                string tmp = text.Substring(i, 1);
                bool en = (tmp == GetResourceString(26874));
                if (i < this.EnableDays.Length && en)
                    this.EnableDays[i] = true;
            }
        }
        //将配置内容输入至计划任务属性中
        public void FromString(string str)
        {
            // A separator occurring inside ActionString adds extra parts, and only the part before
            // it is kept.
            string[] parse = Regex.Split(str, Splitor);

            if (parse.Length > 0)
            {

                try
                {
                    // Unparsable text is swallowed, keeping the earlier value.
                    this.StartTime = DateTime.Parse(parse[0]);
                }
                catch { }
            }
            if (parse.Length > 1)
                try
                {
                    // SplitNum is assigned before SplitUnit and each setter recomputes _Interval,
                    // so the final value reflects both.
                    this.SplitNum = int.Parse(parse[1]);
                }
                catch { }
            if (parse.Length > 2)
                this.SplitUnit = parse[2];

            if (parse.Length > 3)
            {
                this.SetDateText(parse[3]);

            }
            if (parse.Length > 4)
                try
                {
                    this.LastRunTime = DateTime.Parse(parse[4]);
                }
                catch { }
            if (parse.Length > 5)
            {
                // Any text other than the enabled marker disables the setting.
                bool en = (parse[5] == GetResourceString(26874));
                this.IsEnable = en;

            }
            if (parse.Length > 6)
                this.ActionString = parse[6];
        }
        //获取动作配置数组
        public string[] ActionPar()
        {
            string[] Res = null;

            // The separator is used as a regex pattern; an empty ActionString yields one empty
            // element.
            Res = Regex.Split(this.ActionString, GetResourceString(26886));



            return Res;
        }

        public void SetActionPar(string[] Pars)
        {
            this.ActionString = string.Join(GetResourceString(26886), Pars);
        }

        public void AddActionPar(object Pars, bool clear = false)
        {
            if (clear)
                this.ActionString = "";



            // The separator goes only between parameters, never before the first; a null Pars
            // throws on ToString.
            if (this.ActionString != "")
                this.ActionString = this.ActionString + GetResourceString(26886);


            this.ActionString = this.ActionString + Pars.ToString();
        }

        public string GetActionParString(int index)
        {
            string res = "";

            try
            {
                // An out-of-range index gives ""; a negative one throws inside the try and is
                // swallowed, also giving "". ActionPar splits again on every call.
                bool en = this.ActionPar().Length > index;

                if (en)
                    res = this.ActionPar()[index];
                else
                    res = "";
            }
            catch { }

            return res;
        }

        public bool GetActionParBool(int index)
        {
            bool res = false;

            try
            {
                bool en = this.ActionPar().Length > index;

                // A missing index or text that bool.Parse rejects yields false.
                if (en)
                    res = bool.Parse(this.ActionPar()[index]);
            }
            catch { }

            return res;
        }

        internal static string GetResourceString(int id)
        {
            return StringTable.StringLookup.GetText2(id);
        }


    }

}
