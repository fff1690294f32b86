using System;

namespace lanvaRen.Validator.XmlControl.XmlData.DataTemplate
{
    /// <summary>
    /// 浮動小数点数値を扱うデータテンプレートクラスです
    /// </summary>
    [Serializable()]
    public class NumericDataTemplate : BaseDataTemplate
    {

    }
}
