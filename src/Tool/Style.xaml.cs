using System.Windows;

namespace lanvaRen.Tool
{
    /// <summary>
    /// スタイルの定義を行うクラス
    /// </summary>
    public partial class Style : ResourceDictionary
    {
    }
}
