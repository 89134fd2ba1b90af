namespace IIS7
{
    /// <summary>
    /// 统计类型
    /// </summary>
    public enum StatisticsType
    {
        OpenApply,
        CloseApply,
        Login,
        Logout,
        OverflowDay,
        Uninstall
    }
}
