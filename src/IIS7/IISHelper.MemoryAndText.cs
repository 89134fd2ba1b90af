using System.Collections.Generic;

namespace IIS7
{
    public partial class IISHelper
    {
        //内存上限(MB)缓存, 0 为未计算
        private int memoryThreshold;
        //删除网站重试时的耗时记录
        public List<string> TimingLog = new List<string>();

        /// <summary>
        /// 服务器物理内存(MB)
        /// </summary>
        private static double GetPhysicalMemoryMb()
        {
            return new Microsoft.VisualBasic.Devices.ComputerInfo().TotalPhysicalMemory / 1024.0 / 1024.0;
        }

        internal static string GetResource(int id) => StringTable.StringLookup.GetText2(id);
    }
}
