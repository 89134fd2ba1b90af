using System;

namespace IIS7
{
    /// <summary>
    /// DateTimeUtil 工具类
    /// </summary>
    public class DateTimeUtil
    {
        /// <summary>
        /// The epoch is 1970-01-01 08:00 with Kind Unspecified, so a local time in UTC+8 maps to
        /// the standard Unix value; DateTime.Now elsewhere gives an offset result.
        /// </summary>
        private static DateTime dateTimeStart = new DateTime(1970, 1, 1, 8, 0, 0);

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
            TimeSpan ts = dateTime.Subtract(dateTimeStart);
            // Convert.ToInt64 rounds half to even instead of truncating, so 1.5 ms becomes 2.
            long result = Convert.ToInt64(ts.TotalMilliseconds);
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
            TimeSpan ts = dateTime.Subtract(dateTimeStart);
            // Named Int32 but returns long; rounding can push 59.6 s past the next whole second.
            long result = Convert.ToInt64(ts.TotalSeconds);
            return result;
        }

        /// <summary>
        /// 从时间戳（字符串格式）中返回日期
        /// </summary>
        public static DateTime TimeStampToDateTime(string timeStamp)
        {
            // Throws FormatException on non-numeric text; the value is read as milliseconds, not
            // seconds.
            DateTime result = dateTimeStart.AddMilliseconds(Convert.ToInt64(timeStamp));
            return result;
        }

        /// <summary>
        /// 从时间戳（Int64格式）中返回日期
        /// </summary>
        public static DateTime TimeStampToDateTime(long timeStamp)
        {
            // Zero or negative stamps return DateTime.MinValue rather than a date before the
            // epoch.
            bool b = timeStamp > 0;
            DateTime result = DateTime.MinValue;
            if (b)
            {
                result = dateTimeStart.AddMilliseconds(timeStamp);
            }
            
            return result;
        }
    }
}
