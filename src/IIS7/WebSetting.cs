/*
 * Holds six on/off options for website handling, each defaulting to true, and stores them through
 * ClsBatchDb.Database as one comma-separated string. The constructor applies the defaults and then
 * overlays the stored string returned by GetSetting. Save writes the current values back in the
 * same fixed order that FromString reads them, so both must change together. Instance creates one
 * shared object on first access and caches it.
 */
using System;

namespace IIS7
{
    public class WebSetting
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool createDir;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool onlyChose;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool allowDeleteCurrent;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool allowStopWebsite;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool forceToStart80;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool deleteDirectory;
        
        public bool CreatDir
        {
            get
            {
                return createDir;
            }

            set
            {
                createDir = value;
            }
        }

        public bool OnlyChose
        {
            get
            {
                return onlyChose;
            }

            set
            {
                onlyChose = value;
            }
        }

        public bool allowDelCur
        {
            get
            {
                return allowDeleteCurrent;
            }

            set
            {
                allowDeleteCurrent = value;
            }
        }

        public bool allowStopWeb
        {
            get
            {
                return allowStopWebsite;
            }

            set
            {
                allowStopWebsite = value;
            }
        }

        public bool ForceToStar80
        {
            get
            {
                return forceToStart80;
            }

            set
            {
                forceToStart80 = value;
            }
        }

        public bool DelDirectory
        {
            get
            {
                return deleteDirectory;
            }

            set
            {
                deleteDirectory = value;
            }
        }

        /// <summary>
        /// Defaults are set before loading, so any position missing from the stored string, or
        /// skipped after a parse failure, stays true.
        /// </summary>
        public WebSetting()
        {
            allowDelCur = true;
            allowStopWeb = true;
            CreatDir = true;
            DelDirectory = true;
            ForceToStar80 = true;
            OnlyChose = true;
            var str = ClsBatchDb.Database.GetSetting();
            LoadSetting(str);
        }
        /// <summary>
        /// Overlays the given string onto the current values instead of resetting them, so fields
        /// it does not reach keep whatever they held.
        /// </summary>
        public void LoadSetting(string txt)
        {
            FromString(txt);
        }
        /// <summary>
        /// Instance fills this on first read and later reads return the same object, so changes
        /// made through it are seen by every caller until Save stores them.
        /// </summary>
        public static WebSetting _setting;
        public static WebSetting Instance
        {
            get
            {
                if (_setting == null)
                {
                    _setting = new WebSetting();
                }
                return _setting;
            }
        }
        public void Save()
        {
            // Concatenating a bool gives "True" or "False", which bool.Parse accepts back, e.g.
            // "True,False,True,True,True,True"; each value is identified only by its position.
            string str = CreatDir + "," + OnlyChose + "," + this.allowDelCur + "," + allowStopWeb + "," + ForceToStar80 + "," + DelDirectory;
            ClsBatchDb.Database.SaveSetting(str);
        }
        protected void FromString(string SetStr)
        {
            if (SetStr == null)
                return;
            // For example, "False,True" sets CreatDir to false and OnlyChose to true, and the
            // other four keep their values because each later index is guarded by a length check.
            string[] str = SetStr.Split(',');
            if (str.Length < 1)
                return;
            // A value that bool.Parse rejects stops parsing at that position: fields before it
            // keep their parsed values, later ones keep their earlier values, and no exception
            // reaches the caller.
            try
            {
                CreatDir = bool.Parse(str[0]);
                if (str.Length > 1)
                    OnlyChose = bool.Parse(str[1]);
                if (str.Length > 2)
                    allowDelCur = bool.Parse(str[2]);
                if (str.Length > 3)
                    allowStopWeb = bool.Parse(str[3]);
                if (str.Length > 4)
                    ForceToStar80 = bool.Parse(str[4]);
                
                if (str.Length > 5)
                    DelDirectory = bool.Parse(str[5]);
            }
            catch { }
        }
    }
}
