using System;

namespace IIS7
{
    /// <summary>
    /// 字符串操作
    /// </summary>
    public static class clsStrOpt
    {
        /// <summary>
        /// 相同(不区分大小写、首尾空格)
        /// </summary>
        public static bool SameStr(string a, string b)
        {
            return string.Equals((a ?? "").Trim(), (b ?? "").Trim(), StringComparison.OrdinalIgnoreCase);
        }
    }
}
