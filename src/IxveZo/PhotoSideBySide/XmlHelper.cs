using System.IO;
using System.Xml;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// The settings file: elements and attributes under the document's root, named by the keys
    /// AppSettings passes (encoded into valid XML names).
    /// </summary>
    public class XmlHelper
    {
        public string FilePath;

        public XmlDocument doc;

        /// <summary>
        /// A missing file starts an empty document.
        /// </summary>
        public void Load()
        {
            doc = new XmlDocument();
            if (File.Exists(FilePath))
                doc.Load(FilePath);
            else
                doc.AppendChild(doc.CreateElement("settings"));
        }

        public void Save()
        {
            doc.Save(FilePath);
        }

        private XmlElement GetElement(string x, bool create)
        {
            string name = XmlConvert.EncodeLocalName(x);
            XmlElement element = doc.DocumentElement[name];
            if (element == null && create)
                element = AddChildToElement(doc.DocumentElement, x, "");
            return element;
        }

        /// <summary>
        /// The element's text, "" when it is missing.
        /// </summary>
        public string GetElementText(string x)
        {
            XmlElement element = GetElement(x, false);
            return element == null ? "" : element.InnerText;
        }

        public void SetElementText(string x, string text)
        {
            GetElement(x, true).InnerText = text;
        }

        /// <summary>
        /// The attribute's value, "" when the element or the attribute is missing.
        /// </summary>
        public string GetAttribute(string x, string name)
        {
            XmlElement element = GetElement(x, false);
            return element == null ? "" : element.GetAttribute(XmlConvert.EncodeLocalName(name));
        }

        public void SetAttribute(string x, string name, string value)
        {
            GetElement(x, true).SetAttribute(XmlConvert.EncodeLocalName(name), value);
        }

        public XmlElement AddChildToElement(XmlElement parent, string name, string text)
        {
            XmlElement element = doc.CreateElement(XmlConvert.EncodeLocalName(name));
            element.InnerText = text;
            parent.AppendChild(element);
            return element;
        }
    }
}
