using System.Xml;

namespace HXUpdateExe
{
    /// <summary>
    /// XML节点属性读写
    /// </summary>
    public class XmlHelper
    {
        /// <summary>
        /// 获取节点属性值，属性不存在时返回空串
        /// </summary>
        /// <param name="node"></param>
        /// <param name="attrName"></param>
        /// <returns></returns>
        public static string GetAttributeValue(XmlNode node, string attrName)
        {
            if (node == null || node.Attributes == null || node.Attributes[attrName] == null)
            {
                return "";
            }
            return node.Attributes[attrName].Value;
        }

        /// <summary>
        /// 设置节点属性值，属性不存在时创建
        /// </summary>
        /// <param name="node"></param>
        /// <param name="attrName"></param>
        /// <param name="attrValue"></param>
        public static void SetAttributeValue(XmlNode node, string attrName, string attrValue)
        {
            XmlAttribute attr = node.Attributes[attrName];
            if (attr == null)
            {
                attr = node.OwnerDocument.CreateAttribute(attrName);
                node.Attributes.Append(attr);
            }
            attr.Value = attrValue;
        }
    }
}
