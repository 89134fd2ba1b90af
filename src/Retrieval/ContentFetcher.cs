using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using IIS7;

namespace Retrieval
{
    public class FetchResult
    {
        // 公网IP
        public string InternetIp = "";
        public string Content = "";
    }

    /// <summary>
    /// 公网信息: asks the maker's mirror (a hidden address). The first line of its reply is the
    /// internet IP and the rest is appended to the statistics description.
    /// </summary>
    public static class ContentFetcher
    {
        public static FetchResult Fetch()
        {
            string res = NetHelper.HttpGet(NetHelper.get_FastUrl(10)).Trim();
            string[] lines = res.Split(new char[] { '\n' }, 2);
            // A reply that does not start with an IP (an error text, too) stops the caller.
            if (!NetHelper.IsCorrectIP(lines[0].Trim()))
                throw new WebException(res);
            var result = new FetchResult();
            result.InternetIp = lines[0].Trim();
            if (lines.Length > 1)
                result.Content = lines[1].Trim();
            return result;
        }
    }

    /// <summary>
    /// 本机信息
    /// </summary>
    public static class MachineInfo
    {
        public static string IpAddress
        {
            get { return NetHelper.LocalIpS[0]; }
        }

        /// <summary>
        /// 机器码: MD5 of the machine name and the first network card's address.
        /// </summary>
        public static string ComputerId
        {
            get
            {
                string mac = NetworkInterface.GetAllNetworkInterfaces()
                    .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                    .Select(n => n.GetPhysicalAddress().ToString())
                    .FirstOrDefault() ?? "";
                using (MD5 md5 = MD5.Create())
                {
                    byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + mac));
                    return BitConverter.ToString(hash).Replace("-", "");
                }
            }
        }
    }
}
