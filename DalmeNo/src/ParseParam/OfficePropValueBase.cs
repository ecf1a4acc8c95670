/*
 * Stores one Office property key and value pair with their descriptions, an enum code, the full
 * expression found and a sequence number. Clone makes a field-by-field copy. SetStdAnswer builds
 * an instance from the PropKey and PropKeyDesc attributes of an XML element.
 */
using System.Xml;

namespace DalmeNo.ParseParam
{
    /// <summary>
    /// office属性-属性值对定义
    /// </summary>
    public class OfficePropValueBase
    {
        /// <summary>
        /// 属性key
        /// </summary>
        private string _PropKey;

        public string PropKey
        {
            get { return _PropKey; }
            set { _PropKey = value; }
        }

        /// <summary>
        /// 属性描述
        /// </summary>
        private string _PropDesc;

        public string PropDesc
        {
            get { return _PropDesc; }
            set { _PropDesc = value; }
        }

        /// <summary>
        /// 属性枚举变量
        /// </summary>
        private int _PropKeyEnuValue;

        public int PropKeyEnuValue
        {
            get { return _PropKeyEnuValue; }
            set { _PropKeyEnuValue = value; }
        }

        /// <summary>
        /// 属性值
        /// </summary>
        private string _PropVal;

        public string PropVal
        {
            get { return _PropVal; }
            set { _PropVal = value; }
        }

        /// <summary>
        /// 属性值描述
        /// </summary>
        private string _PropValDesc;

        public string PropValDesc
        {
            get { return _PropValDesc; }
            set { _PropValDesc = value; }
        }

        /// <summary>
        /// 找到的完整属性表达式
        /// </summary>
        private string _Info;

        public string Info
        {
            get { return _Info; }
            set { _Info = value; }
        }

        /// <summary>
        /// 顺序号
        /// </summary>
        private int _Seq;

        public int Seq
        {
            get { return _Seq; }
            set { _Seq = value; }
        }

        /// <summary>
        /// Copies six of the seven values into a new object. Seq is not copied, so the copy's Seq
        /// is 0. All copied values are strings or an int, so the copy shares no mutable state with
        /// the source.
        /// </summary>
        public OfficePropValueBase Clone()
        {
            OfficePropValueBase newOPVB = new OfficePropValueBase();
            newOPVB.PropKey = this.PropKey;
            newOPVB.PropKeyEnuValue = this.PropKeyEnuValue;
            newOPVB.PropVal = this.PropVal;
            newOPVB.PropDesc = this.PropDesc;
            newOPVB.PropValDesc = this.PropValDesc;
            newOPVB.Info = this.Info;
 
            return newOPVB;
        }

        /// <summary>
        /// XmlElement.GetAttribute returns an empty string for a missing attribute, so a missing
        /// PropKey gives an empty key rather than null. PropVal and the other values keep their
        /// defaults.
        /// </summary>
        public static OfficePropValueBase SetStdAnswer(XmlElement xe)
        {
            OfficePropValueBase opb = new OfficePropValueBase();
            opb.PropKey = xe.GetAttribute("PropKey");
            opb.PropDesc = xe.GetAttribute("PropKeyDesc");
            return opb;
        }
    }
}
