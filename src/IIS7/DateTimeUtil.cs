using System;

namespace IIS7
{
    /// <summary>
    /// DateTimeUtil 工具类
    /// </summary>
    public class DateTimeUtil
    {
        /// <summary>
        /// The Unix epoch in UTC; times are converted to UTC before they are measured from it, so
        /// a stamp does not depend on the machine's time zone.
        /// </summary>
        private static DateTime dateTimeStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// 返回时间戳字符串
        /// </summary>
        public static string GetTimeStamp(DateTime dateTime)
        {
            long timeStamp = GetTimeStampInt64(dateTime);
            string result = timeStamp.ToString();
            return result;
        }

        /// <summary>
        /// 当前时间戳，精确到毫秒，是13位数字
        /// 返回Int64类型
        /// </summary>
        public static long GetTimeStampInt64()
        {
            long result = GetTimeStampInt64(DateTime.Now);
            return result;
        }

        /// <summary>
        /// 获取时间戳，精确到毫秒，是13位数字
        /// 返回Int64类型
        /// </summary>
        public static long GetTimeStampInt64(DateTime dateTime)
        {
            TimeSpan ts = dateTime.ToUniversalTime().Subtract(dateTimeStart);
            // Truncated to whole milliseconds, so 1.5 ms becomes 1.
            long result = (long)ts.TotalMilliseconds;
            return result;
        }

        /// <summary>
        /// 当前时间戳，截止到秒，是10位数字
        /// </summary>
        public static long GetTimeStampInt32()
        {
            long result = GetTimeStampInt32(DateTime.Now);
            return result;
        }

        /// <summary>
        /// 获取时间戳，截止到秒，是10位数字
        /// </summary>
        public static long GetTimeStampInt32(DateTime dateTime)
        {
            TimeSpan ts = dateTime.ToUniversalTime().Subtract(dateTimeStart);
            // Named Int32 but returns long; truncated to whole seconds, so 59.6 s gives 59.
            long result = (long)ts.TotalSeconds;
            return result;
        }

        /// <summary>
        /// 从时间戳（字符串格式）中返回日期
        /// </summary>
        public static DateTime TimeStampToDateTime(string timeStamp)
        {
            // Throws FormatException on non-numeric text; the value is read as milliseconds, not
            // seconds.
            DateTime result = dateTimeStart.AddMilliseconds(Convert.ToInt64(timeStamp)).ToLocalTime();
            return result;
        }

        /// <summary>
        /// 从时间戳（Int64格式）中返回日期
        /// </summary>
        public static DateTime TimeStampToDateTime(long timeStamp)
        {
            // Zero or negative stamps return DateTime.MinValue rather than a date before the
            // epoch.
            DateTime result = DateTime.MinValue;
            if (timeStamp > 0)
            {
                result = dateTimeStart.AddMilliseconds(timeStamp).ToLocalTime();
            }
            
            return result;
        }
    }
}
