/*
 * Describes one DTO member for a parser to fill; the parsers below build lists of these and hand
 * each one to SetMember in order. Data and None entries carry a template type as DataType, while
 * Struct and StructList entries carry the child DTO type and the XMLParser that fills it.
 */
using lanvaRen.Validator.XmlControl.XmlData.Model;
using lanvaRen.Validator.XmlControl.XmlParse.DataConroller.Parser;
using System;

namespace lanvaRen.Validator.XmlControl.XmlParse.DataConroller.Model
{
    /// <summary>
    /// XML仕様書の構造定義（ctd.dtd）と動的に動かしたいDTOのプロパティのマッピング情報
    /// </summary>
    internal class DataTypeInformationModel
    {
        public string ItemKey { get; set; }
        public string ValueKey { get; set; }
        public string NullFlavorKey { get; set; }
        public string MemberName { get; set; }
        public Pattern DataPattern { get; set; }
        public Type DataType { get; set; }
        public LoopItem LoopType { get; set; }
        public string ReferenceGID { get; set; }
        public string ReferenceEID { get; set; }
        public enum Pattern
        {
            Data,
            Struct,
            StructList,
            None
        }
        public enum LoopItem
        {
            ILoop,
            JLoop,
            KLoop,
            LLoop
        }

        internal XMLParserBase XMLParser { get; set; }
    }
}
