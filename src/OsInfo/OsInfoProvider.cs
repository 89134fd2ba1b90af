/*
 * Builds text descriptions of the running Windows system from the OS version, the OS full name and
 * whether the OS is 64-bit. GetOsFingerprint joins the platform code with the major and minor
 * version numbers into one digit string. BuildEnvironmentInfo joins the full name, service pack
 * and architecture with string-table fragments, then reshapes the result with a cut, a regex and a
 * replace. The helpers cast their object arguments back to concrete types, so a wrong type throws
 * InvalidCastException.
 */
namespace OsInfo
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    internal class OsInfoProvider
    {
        public static string GetOsFingerprint()
        {
            var os = (OperatingSystem)GetOsVersion();
            var platform = os.Platform;
            var major = GetMajorVersion(os.Version);
            var minor = ((Version)GetVersion(os)).Minor;
            // An enum's hash code is its underlying integer, so Win32NT gives 2; on version 10.0
            // the result is "2" + "10" + "0" = "2100".
            var platformId = platform.GetHashCode();
            return platformId.ToString() + major.ToString() + minor.ToString();
        }

        [SpecialName]
        public static string BuildEnvironmentInfo()
        {
            var info = new Microsoft.VisualBasic.Devices.ComputerInfo();
            var osFullName = ((string)GetOsFullName(info)).Replace((string)GetResourceString(32290), (string)GetResourceString(32124));
            
            // Trim 操作
            osFullName = (string)TrimText(osFullName);
            var servicePack = (string)GetServicePack(GetOsVersion());
            // The label follows the operating system's bitness, not the current process's.
            var architecture = Is64BitOs() ? GetResourceString(32360) : GetResourceString(32350);
            var description = (string)ConcatStrings(new string[]
            {
                osFullName,
                (string)GetResourceString(24),
                servicePack,
                (string)GetResourceString(24),
                (string)architecture
            });
            // The cut runs only when both markers are present. Contains has already confirmed the
            // second marker, so IndexOfText returns a valid index and Substring cannot throw.
            var hasMarker = ContainsText(description, GetResourceString(32370)) && description.Contains((string)GetResourceString(32386));
            if (hasMarker)
            {
                // Everything before the second marker is dropped and a table string is prefixed to
                // the remaining tail.
                description = (string)ConcatTwo(GetResourceString(32398), SubstringFrom(description, IndexOfText(description, GetResourceString(32386))));
            }
            // Every match of the table-supplied pattern is removed, not just the first.
            description = (string)RegexReplace(description, GetResourceString(32084), "");
            description = description.Replace((string)GetResourceString(32078), (string)GetResourceString(24));
            return description;
        }

        internal static object GetOsVersion()
        {
            return Environment.OSVersion;
        }

        internal static int GetMajorVersion(object version) => ((Version)version).Major;

        internal static object GetVersion(object os) => ((OperatingSystem)os).Version;

        internal static object GetOsFullName(object info) => ((Microsoft.VisualBasic.Devices.ComputerInfo)info).OSFullName;

        internal static object TrimText(object text) => ((string)text).Trim();

        internal static object GetServicePack(object os) => ((OperatingSystem)os).ServicePack;

        internal static PlatformID GetPlatform(object os) => ((OperatingSystem)os).Platform;

        /// <summary>
        /// Every literal fragment used above comes through this lookup, so the output text depends
        /// entirely on the string table.
        /// </summary>
        internal static object GetResourceString(int id)
        {
            return StringTable.StringLookup.GetText2(id);
        }

        internal static object ReplaceText(object text, object oldValue, object newValue) => ((string)text).Replace((string)oldValue, (string)newValue);

        internal static bool Is64BitOs()
        {
            return Environment.Is64BitOperatingSystem;
        }

        internal static object ConcatStrings(object parts) => string.Concat((string[])parts);

        internal static bool ContainsText(object text, object value) => ((string)text).Contains((string)value);

        internal static int IndexOfText(object text, object value) => ((string)text).IndexOf((string)value);

        internal static object SubstringFrom(object text, int start) => ((string)text).Substring(start);

        internal static object ConcatTwo(object first, object second) => string.Concat((string)first, (string)second);

        internal static object RegexReplace(object input, object pattern, object replacement) => Regex.Replace((string)input, (string)pattern, (string)replacement);
    }
}
