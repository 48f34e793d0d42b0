/*
 * Wraps one XmlDocument that starts with a UTF-8 XML declaration and lets callers add its root
 * element.
 */
using System.Xml;

namespace Class
{
    /// <summary>
    /// Xml文件的读写类
    /// </summary>
    public class XmlRWClass
    {
        private XmlDocument doc = new XmlDocument();

        /// <summary>
        /// 获取Xml文件数据
        /// </summary>
        public XmlDocument Doc
        {
            get { return doc; }
        }


        /// <summary>
        /// 初始化Xml文档结构
        /// </summary>
        public XmlRWClass()
        {
            //设置XmlDeclaration节点
            XmlDeclaration decl=doc.CreateXmlDeclaration("1.0","UTF-8",null);
            doc.AppendChild(decl);
        }

        /// <summary>
        /// 创建根目录节点
        /// </summary>
        /// <param name="Name">节点名</param>
        /// <returns></returns>
        public XmlElement CreateElement(string Name)
        {
            XmlElement elem = doc.CreateElement(Name);
            // An XmlDocument accepts only one document element, so a second call throws
            // InvalidOperationException; the element is placed after the declaration.
            doc.AppendChild(elem);
            return elem;
        }
    }
}
