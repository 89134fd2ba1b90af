/*
 * Collects a usage-statistics record and posts it as JSON to a server. The first SendData overload
 * fills the caller-level fields from account and application globals. It then either sends at once
 * or starts a thread that rebuilds the same record and sends it there. The second overload adds
 * machine, network and fetched-content fields, serializes the model, escapes it with GetUnicode
 * and posts it; any exception is logged and swallowed, so callers never see a failure.
 */
using System;
using System.Threading;
using System.Web.Script.Serialization;
using System.Web.Security;
using Retrieval;

namespace IIS7
{
    public class Send_Statistics
    {
        /// <summary>
        /// Only useThread decides the path. A description of "Login" becomes "EVRINOR " plus the
        /// version plus "-Login", and Product_ID stays -1 when no product is given.
        /// </summary>
        public static void SendData(string description, StatisticsType type, int Product_ID = -1, int aTotal = 0, bool useThread = true, bool UseThread = true)
        {
            var data = new StatisticsModel();
            data.UserId = AppLimits.AccountStore.AdminName;
            data.UserName = AppLimits.AccountStore.UserName;
            data.UserLevel = AppLimits.AccountStore.UserLevel;
            data.StartAppDate = AppGlobals.StartTime;
            data.ApplictionId = Product_ID;
            data.De_scription = "EVRINOR" + " " + AppGlobals.VerSion + "-" + description;
            data.Type = type;
            data.Atotal = aTotal;
            if (useThread)
            {
                // The thread builds its own model from the captured arguments, so the send runs
                // without blocking the caller.
                var thread = new Thread(() =>
                {
                    var threadData = new StatisticsModel();
                    threadData.UserId = AppLimits.AccountStore.AdminName;
                    threadData.UserName = AppLimits.AccountStore.UserName;
                    threadData.UserLevel = AppLimits.AccountStore.UserLevel;
                    threadData.StartAppDate = AppGlobals.StartTime;
                    threadData.ApplictionId = Product_ID;
                    threadData.De_scription = "EVRINOR" + " " + AppGlobals.VerSion + "-" + description;
                    threadData.Type = type;
                    threadData.Atotal = aTotal;
                    SendData(threadData);
                });
                // The thread is not marked as background, so by default it can keep the process
                // running until the post returns.
                thread.Start();
            }
            else
            {
                SendData(data);
            }
        }
        /// <summary>
        /// Mutates the passed model: it sets the identification, IP and agent code fields, restamps
        /// StartAppDate and sets OperationDate to the current time before sending.
        /// </summary>
        public static void SendData(StatisticsModel model)
        {
            string posturl = "";
            string postData = "";
            // Records how far the send got, so the log line shows whether the failure came during
            // lookup (0), serialisation (2) or posting (3).
            int step = 0;
            try { 
            var fetched = ContentFetcher.Fetch();
            
            string local_ip = MachineInfo.IpAddress;
            string machine_code = MachineInfo.ComputerId;
            step = 1;
            model.Identification = machine_code;
            model.InternetIp = fetched.InternetIp;
            model.InternalIp = local_ip;
            model.AgentCode = AppLimits.AccountStore.GetAgentCode();
            // Appends the fetched content after an "@" to the description built by the caller.
            model.De_scription = model.De_scription + "@" + fetched.Content;
            model.StartAppDate = AppGlobals.StartTime;
            model.OperationDate = DateTime.Now;
            step = 2;
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            // The replacement works on the raw JSON, before escaping, so the text it looks for
            // must match unescaped characters.
            postData = serializer.Serialize(model).Replace(StringTable.StringLookup.GetText2(32078), "-");
                postData = GetUnicode(postData);
            step = 3;
            posturl = NetHelper.get_FastUrl(10) + "Statistics/Save/";
            // Reuses postData to hold the server's reply.
            postData = NetHelper.HttpPost(posturl, $"Json={postData}");
            }catch(Exception ex) {
                // The logged postData is empty, the escaped JSON, or the server reply, depending
                // on the step reached.
                AppGlobals.AppendAppLog("Send_Statistics.SendData" + string.Format("posturl={0},postData={1},step={2},ex=>", posturl, postData, step) + ex.Message, true);
            }
        }

        protected static string GetUnicode(string text)
        {
            string str = "";
            for (int i = 0; i < text.Length; i++)
            {
                bool needsEscape = text[i] > ' ' && text[i] < 127 ? false : true;
                if (needsEscape)
                {
                    str += string.Format("\\u{0:x4}", (int)text[i]);
                }
                else
                {
                    str += text[i];
                }
            }
            return str;
        }

        public Send_Statistics()
        { }

    }
}
