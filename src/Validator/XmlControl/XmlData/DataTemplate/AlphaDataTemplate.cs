using System;
using lanvaRen.Validator;

namespace lanvaRen.Validator.XmlControl.XmlData.DataTemplate
{
    /// <summary>
    /// アルファベットのみ扱うデータテンプレートクラスです
    /// </summary>
    [Serializable()]
    public class AlphaDataTemplate : BaseDataTemplate
    {

    }
}
