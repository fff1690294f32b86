using System;
using System.Runtime.CompilerServices;

namespace lanvaRen.Validator.XmlControl.XmlData.DataTemplate
{
    /// <summary>
    /// 英数字を扱うデータテンプレートクラスです。
    /// </summary>
    [Serializable()]
    public class AlphaNumericDataTemplate : BaseDataTemplate
    {

    }
}
