/// <summary>
/// 字体名称: the font that the window base (FWin) uses
/// </summary>
public static class MYUtils
{
    public static string fs = StringTable.StringLookup.GetText2(54);
    public static string ff = StringTable.StringLookup.GetText2(54);
}
