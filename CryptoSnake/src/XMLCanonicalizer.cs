/*
 * Rewrites an XML element tree into one flat string in which every element carries the prefix n1.
 * Namespace declarations are dropped and one xmlns:n1 is emitted wherever an element's namespace
 * differs from its parent's. The string overload parses and hands over the root, the node overload
 * resets the result, and the recursive Canonical appends to XMLCanonicalizerResult in document
 * order, so a false return leaves partial output there.
 */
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
            // With no resolver, external DTDs and entities are not fetched while loading.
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
            // The root element is taken, whatever declaration, comment or instruction stands around it.
            return TranslateToCanonical(doc.DocumentElement);
        }

        public bool TranslateToCanonical(XmlNode node)
        {
            // Reset so a second call does not append to the previous output.
            XMLCanonicalizerResult = "";
            return Canonical(node);
        }

        bool Canonical(XmlNode node)
        {
            string xmlnsString = "";
            string attributes = "";
            string nodeValue = "";
            try
            {
                // A root's parent is the document, whose namespace is empty, so for <a
                // xmlns="urn:x"><b/></a> only a gets xmlns:n1="urn:x", giving <n1:a
                // xmlns:n1="urn:x"><n1:b></n1:b></n1:a>.
                xmlnsString = (node.ParentNode != null && node.ParentNode.NamespaceURI == node.NamespaceURI) ? "" : $" xmlns:n1=\"{AttributeValue(node.NamespaceURI)}\"";
                foreach (XmlAttribute attribute in node.Attributes)
                {
                    // Any attribute whose name contains "xmlns" in any case is skipped; the rest
                    // keep their qualified names and document order.
                    if (attribute.Name.ToLower().IndexOf("xmlns") < 0)
                    {
                        attributes += $" {attribute.Name}=\"{AttributeValue(attribute.Value)}\"";
                    }
                }
                XMLCanonicalizerResult += $"<n1:{node.LocalName}{xmlnsString}{attributes}>";
            }
            catch (Exception ex)
            {
                error = "Ошибка приведения к каноническому виду: " + ex.Message;
                return false;
            }
            // Only the last Text child is kept, and it is written after all child elements, so
            // <a>x<b/>y</a> becomes <n1:a><n1:b></n1:b>y</n1:a>; other node types are skipped.
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child.NodeType == XmlNodeType.Element)
                {
                    if (!Canonical(child))
                        return false;
                }
                else if (child.NodeType == XmlNodeType.Text)
                {
                    // Ampersands go first, so the entities added by the later replacements are not
                    // escaped again.
                    nodeValue = child.Value.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
                }
            }
            XMLCanonicalizerResult += $"{nodeValue}</n1:{node.LocalName}>";
            return true;
        } 

        // Escapes what may not stand as it is inside a double-quoted attribute value.
        static string AttributeValue(string value)
        {
            // Unlike text, '>' stays as is and double quotes become &quot;.
            return value.Replace("&", "&amp;").Replace("<", "&lt;").Replace("\"", "&quot;");
        }
    } 
}
