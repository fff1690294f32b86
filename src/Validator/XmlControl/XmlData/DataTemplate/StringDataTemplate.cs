using System;
using lanvaRen.Validator;

namespace lanvaRen.Validator.XmlControl.XmlData.DataTemplate
{
    /// <summary>
    /// 文字列を扱うデータテンプレートクラスです。
    /// </summary>
    [Serializable()]
    public class StringDataTemplate : BaseDataTemplate
    {
    }
}
