using System;
using System.Xml;

namespace CryptoSnake
{
    public class XMLCanonicalizer
    {
        public string XMLCanonicalizerResult;
        string error;

        public string Error
        {
            get
            {
                return error;
            }
        }

        public bool TranslateToCanonical(string xmlContent)
        {
            XMLCanonicalizerResult = "";
            XmlDocument doc = new XmlDocument();
            // Disabling the resolver stops external DTDs and entities from being fetched while the
            // string is loaded.
            doc.XmlResolver = null;
            try
            {
                doc.LoadXml(xmlContent);
            }
            catch (Exception ex)
            {
                error = "Ошибка загрузки XML: " + ex.Message;
                return false;
            }
            // The root element is taken as the document's last child, after any XML declaration.
            return TranslateToCanonical(doc.LastChild);
        }

        public bool TranslateToCanonical(XmlNode node)
        {
            return Canonical(node);
        }

        bool Canonical(XmlNode node)
        {
            string xmlnsString = "";
            string attributes = "";
            string nodeValue = "";
            try
            {
                // Every element gets the prefix n1, and the namespace is declared only when it
                // differs from the parent's.
                xmlnsString = (node.ParentNode != null && node.ParentNode.NamespaceURI == node.NamespaceURI) ? "" : $" xmlns:n1=\"{node.NamespaceURI}\"";
                foreach (XmlAttribute attribute in node.Attributes)
                {
                    // Existing namespace declarations are dropped, matched case-insensitively,
                    // because the n1 declaration replaces them.
                    if (attribute.Name.ToLower().IndexOf("xmlns") < 0)
                    {
                        attributes += $" {attribute.Name}=\"{attribute.Value}\"";
                    }
                }
                XMLCanonicalizerResult += $"<n1:{node.LocalName}{xmlnsString}{attributes}>";
            }
            catch (Exception ex)
            {
                error = "Ошибка приведения к каноническому виду: " + ex.Message;
                return false;
            }
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child.NodeType == XmlNodeType.Element)
                {
                    if (!Canonical(child))
                        return false;
                }
                else if (child.NodeType == XmlNodeType.Text)
                {
                    // Text is written after all child elements, and only the last text child is
                    // kept.
                    nodeValue = child.Value.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
                }
            }
            XMLCanonicalizerResult += $"{nodeValue}</n1:{node.LocalName}>";
            return true;
        } 
    } 
}
