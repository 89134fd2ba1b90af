namespace StringTable
{
    /// <summary>
    /// 字符串表: the program's own texts are hidden, so each id gives only a placeholder made
    /// from the id ("S" + id). It stays a valid file name, XML name, key and format string.
    /// </summary>
    public static class StringLookup
    {
        public static string GetText2(int id)
        {
            return "S" + id;
        }
    }
}
