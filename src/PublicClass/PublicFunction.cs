namespace PublicClass
{
    /// <summary>
    /// 公共函数
    /// </summary>
    public static class PublicFunction
    {
        /// <summary>
        /// 判断字符串是否为空（null、空串或只有空白）
        /// </summary>
        /// <param name="vStr">要判断的字符串</param>
        public static bool StrIsNull(string vStr)
        {
            // Whitespace-only strings such as "  " also count as empty.
            return string.IsNullOrWhiteSpace(vStr);
        }
    }
}
