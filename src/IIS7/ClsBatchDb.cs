/*
 * Keeps five text entries in the ClsData store; each save and get pair passes its own fixed node
 * name to the inherited SaveNode or GetNodeString and returns that result unchanged. A shared
 * instance is built when the class is first used.
 */
namespace IIS7 {
    public class ClsBatchDb : ClsData {
        /// <summary>
        /// Its constructor runs LoadDb, so the first use of this field loads the stored data.
        /// </summary>
        public static ClsBatchDb Database = new ClsBatchDb();
        string TMPListNode;
        string SettingNode;
        string UserInfoNode;
        string UrlNode;
        string UserDataNode;

        public ClsBatchDb()
            : base() {
            TMPListNode = "BatchWeb";
            SettingNode = "Setting";
            UserInfoNode = "UserInfo";
            UrlNode = "URL";
            UserDataNode = "USER_data";
            // Called last, after the five node names are assigned, so the load runs with every
            // name already set.
            this.LoadDb();
        }


        public bool TmpListSave(string TmpString) {
            bool rs = this.SaveNode(TMPListNode, TmpString);
            return rs;
        }

        public string TmpListGet() {
            string rs = this.GetNodeString(TMPListNode);
            return rs;
        }

        public bool SaveSetting(string TmpString) {
            bool rs = this.SaveNode(SettingNode, TmpString);
            return rs;
        }

        public string GetSetting() {
            string rs = this.GetNodeString(SettingNode);
            return rs;
        }

        public bool SaveUserInfo(string TmpString) {
            bool rs = this.SaveNode(UserInfoNode, TmpString);
            return rs;
        }

        public string GetUserInfo() {
            string rs = this.GetNodeString(UserInfoNode);
            return rs;
        }

        public bool SaveUrl(string TmpString) {
            bool rs = this.SaveNode(UrlNode, TmpString);
            return rs;
        }

        public string GetUrl() {
            string rs = this.GetNodeString(UrlNode);
            return rs;
        }
        //USER_data
        public string GetUSER_data() {
            string rs = this.GetNodeString(UserDataNode);
            return rs;
        }

        /// <summary>
        /// Uses the same UserDataNode name as GetUSER_data, so the pair addresses one entry.
        /// </summary>
        public bool SaveUSER_data(string userData) {
            bool rs = this.SaveNode(UserDataNode, userData);
            return rs;
        }

    }
}
