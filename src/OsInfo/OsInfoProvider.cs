namespace OsInfo
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    internal class OsInfoProvider
    {
        /// <summary>
        /// The parts are joined with no separator, so platform 2, major 10 and minor 0 give "2100".
        /// </summary>
        public static string GetOsFingerprint()
        {
            var os = (OperatingSystem)GetOsVersion();
            var platform = os.Platform;
            var major = GetMajorVersion(os.Version);
            var minor = ((Version)GetVersion(os)).Minor;
            // GetHashCode on a PlatformID enum value returns its underlying integer, so this is
            // the platform's numeric value.
            var platformId = platform.GetHashCode();
            return platformId.ToString() + major.ToString() + minor.ToString();
        }

        [SpecialName]
        public static string BuildEnvironmentInfo()
        {
            var info = new Microsoft.VisualBasic.Devices.ComputerInfo();
            // ComputerInfo comes from Microsoft.VisualBasic. A text swap on the full name runs
            // before trimming, so trimming also covers any spaces the swap leaves at the ends.
            var osFullName = ((string)GetOsFullName(info)).Replace((string)GetResourceString(32290), (string)GetResourceString(32124));
            
            // Trim 操作
            osFullName = (string)TrimText(osFullName);
            var servicePack = (string)GetServicePack(GetOsVersion());
            // Reports the bitness of the operating system, not of this process, so a 32-bit
            // process on a 64-bit system still counts as 64-bit.
            var architecture = Is64BitOs() ? GetResourceString(32360) : GetResourceString(32350);
            var t = (string)ConcatStrings(new string[]
            {
                osFullName,
                (string)GetResourceString(24),
                servicePack,
                (string)GetResourceString(24),
                (string)architecture
            });
            // Both texts must be present. Checking the second one here also makes IndexOfText
            // below return a valid position.
            var hasMarker = ContainsText(t, GetResourceString(32370)) && t.Contains((string)GetResourceString(32386));
            if (hasMarker)
            {
                // Everything before the second marker is dropped and replaced by a fixed prefix.
                // The marker itself is kept.
                t = (string)ConcatTwo(GetResourceString(32398), SubstringFrom(t, IndexOfText(t, GetResourceString(32386))));
            }
            // Runs on the joined text, so the pattern can also remove parts of the service pack or
            // bitness text.
            t = (string)RegexReplace(t, GetResourceString(32084), "");
            t = t.Replace((string)GetResourceString(32078), (string)GetResourceString(24));
            return t;
        }

        internal static object GetOsVersion()
        {
            return Environment.OSVersion;
        }

        internal static int GetMajorVersion(object e) => ((Version)e).Major;

        internal static object GetVersion(object e) => ((OperatingSystem)e).Version;

        internal static object GetOsFullName(object e) => ((Microsoft.VisualBasic.Devices.ComputerInfo)e).OSFullName;

        internal static object TrimText(object e) => ((string)e).Trim();

        internal static object GetServicePack(object e) => ((OperatingSystem)e).ServicePack;

        internal static PlatformID GetPlatform(object e) => ((OperatingSystem)e).Platform;

        internal static object GetResourceString(int e)
        {
            return StringTable.StringLookup.GetText2(e);
        }

        internal static object ReplaceText(object e, object f, object m) => ((string)e).Replace((string)f, (string)m);

        internal static bool Is64BitOs()
        {
            return Environment.Is64BitOperatingSystem;
        }

        internal static object ConcatStrings(object e) => string.Concat((string[])e);

        internal static bool ContainsText(object e, object f) => ((string)e).Contains((string)f);

        internal static int IndexOfText(object e, object f) => ((string)e).IndexOf((string)f);

        internal static object SubstringFrom(object e, int f) => ((string)e).Substring(f);

        internal static object ConcatTwo(object e, object f) => string.Concat((string)e, (string)f);

        internal static object RegexReplace(object e, object f, object m) => Regex.Replace((string)e, (string)f, (string)m);
    }
}
