/*
 * Builds, loads and queries an in-memory XML list of SDKs. Its root List holds Ver, update_memo
 * and an SDK element of SDK_NAME entries, each with name and download attributes and URL, VER and
 * DATE children. To write, create the skeleton, add entries with Add_sdkname, fill them by name
 * through Set_SDK_info and Set_SDK_download, then write SDKList.xml with SaveXML. To read, call
 * LoadXml and then GetSDKNodes or Get_SDK_memo, which expect that structure to be present.
 */
using System.Xml;
using System.Collections.Generic;
using System.IO;

namespace TelleVik
{
    public class SDK_XML
    {
        private XmlDocument XMLD;
        public struct XMlstruct
        {
            public string name;
            public string download;
            public string url;
            public string ver;
            public string date;
        }

        public string XMLFileName = "SDKList.xml";

        /// <summary>
        /// Leaves the document empty; call CreateXMLbase or LoadXml before any other member, since
        /// they all look up List nodes.
        /// </summary>
        public SDK_XML()
        {
            XMLD = new XmlDocument();
        }

        public SDK_XML(string pathxml)
        {
            XMLD = new XmlDocument();
            // Builds the skeleton and deletes any old SDKList.xml in the folder, so a later
            // SaveXML writes only what is added now.
            CreateXMLbase();
            if (!Directory.Exists(pathxml))
            {
                Directory.CreateDirectory(pathxml);
            }
            if (File.Exists(Path.Combine(pathxml, XMLFileName)))
            {
                File.Delete(Path.Combine(pathxml, XMLFileName));
            }
        }
        /// <summary>
        /// 创建XML文件 基础结构
        /// </summary>
        public void CreateXMLbase()
        {
            // Clearing first lets this run again, since a document may hold only one declaration
            // and one root element.
            XMLD.RemoveAll();
            XmlElement list = XMLD.CreateElement("List");
            XmlNode node = XMLD.CreateXmlDeclaration("1.0", "utf-8", null);
            XMLD.AppendChild(node);
            list.AppendChild(XMLD.CreateElement("Ver"));
            list.AppendChild(XMLD.CreateElement("update_memo"));
            list.AppendChild(XMLD.CreateElement("SDK"));
            XMLD.AppendChild(list);
            XMLD.GetElementsByTagName("Ver")[0].InnerText = "1.0";
            list = null;
        }

        /// <summary>
        /// 添加节点
        /// </summary>
        public void Add_sdkname(string sdkname, int download)
        {
            // Appends to the first SDK element. Adding a name twice creates two entries, and
            // lookups by name find only the first.
            XmlNode sdk = XMLD.GetElementsByTagName("SDK")[0];
            XmlElement sdkElement = XMLD.CreateElement("SDK_NAME"); // 创建一个结点
            sdk.AppendChild(sdkElement); // 添加element结点到该SDK结点下
            sdkElement.SetAttribute("name", sdkname);
            sdkElement.SetAttribute("download", download.ToString());
            sdkElement.AppendChild(XMLD.CreateElement("URL"));
            sdkElement.AppendChild(XMLD.CreateElement("VER"));
            sdkElement.AppendChild(XMLD.CreateElement("DATE"));
            sdkElement = null;
            sdk = null;
        }

        public List<XMlstruct> GetSDKNodes()
        {
            List<XMlstruct> strList = new List<XMlstruct>();
            // One struct is reused, but as a value type each Add stores a copy, so entries don't
            // share fields.
            XMlstruct xmlstruct = new XMlstruct();
            XmlNodeList nodeList = XMLD.SelectNodes("List/SDK/SDK_NAME");
            foreach (System.Xml.XmlNode node in nodeList)
            {
                // A missing attribute or URL/VER/DATE child makes this throw, so loaded files need
                // every part.
                xmlstruct.name = node.Attributes["name"].Value;
                xmlstruct.download = node.Attributes["download"].Value;
                xmlstruct.url = node.SelectSingleNode("URL").InnerText;
                xmlstruct.ver = node.SelectSingleNode("VER").InnerText;
                xmlstruct.date = node.SelectSingleNode("DATE").InnerText;
                strList.Add(xmlstruct);
            }
            return strList;
        }


        public bool LoadXml(string filepath)
        {
            try
            {
                XMLD.RemoveAll();
                // With no resolver, Load does not fetch external DTDs or entities the file refers
                // to.
                XMLD.XmlResolver = null;
                XMLD.Load(filepath);
            }
            catch
            {
                // Any failure, such as a missing file or malformed XML, returns false, and the old
                // content is already gone because of RemoveAll.
                return false;
            }
            return true;
        }

        /// <summary>
        /// 得到节点值
        /// </summary>
        private XmlNode GetXmlElement(string AttributeStr)
        {
            // Picks the quote style so an apostrophe doesn't end the XPath literal, e.g. a'b gives
            // [@name="a'b"].
            string nodeString = string.Format(AttributeStr.Contains("'") ? "List/SDK/SDK_NAME[@name=\"{0}\"]" : "List/SDK/SDK_NAME[@name='{0}']", AttributeStr);
            return XMLD.SelectSingleNode(nodeString);
        }


        /// <summary>
        /// 在相对应结点下面修改属性值，利用句柄node，要求node不为空并且SDK_NAME属性value与AttributeStr完全匹配
        /// </summary>
        public void Set_SDK_info(string AttributeStr, string strtype, string text)
        {
            XmlNode node = GetXmlElement(AttributeStr);
            // strtype names the child to set (URL, VER or DATE); a name with no matching SDK_NAME
            // leaves node null and this throws.
            node.SelectSingleNode(strtype).InnerText = text;
            node = null;
        }
        /// <summary>
        /// 是否更新操作
        /// </summary>
        public void Set_SDK_download(string AttributeStr,string value)
        {
            XmlNode node = GetXmlElement(AttributeStr);
            node.Attributes["download"].Value = value;
        }

        /// <summary>
        /// 保存文件
        /// </summary>
        public void SaveXML(string path)
        {
            XMLD.Save(path + "\\" + XMLFileName);
        }

        public void Set_SDK_MEMO(string memo)
        {
            XmlNode node = XMLD.SelectSingleNode("List/update_memo");
            node.InnerText = memo;
            node = null;
        }

        public string Get_SDK_memo()
        {
            XmlNode node = XMLD.SelectSingleNode("List/update_memo");
            return node.InnerText;
        }

    }
}
