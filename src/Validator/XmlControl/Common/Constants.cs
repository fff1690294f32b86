namespace lanvaRen.Validator.XmlControl.Common
{
    /// <summary>
    /// XML解析の定数。
    /// </summary>
    public static class Constants
    {
        /// <summary>解析結果：成功</summary>
        public const int PARSE_OK = 0;
    }
}
