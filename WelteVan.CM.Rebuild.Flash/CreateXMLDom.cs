/*
 * Builds an XML document element by element and saves it: parseXML uses it to write
 * authorPresentation.xml. CreateParentNode makes the document element, AddParentNode hangs a
 * section under it, AddRootNode puts it into the document, StartCreatingXML(true, path) saves.
 */
using System.Collections;
using System.Xml;

namespace WelteVan.CM.Rebuild.Flash
{
	class CreateXMLDom
	{
		private XmlDocument xmlDoc = null;
		private XmlElement parentNode = null;

		/// <summary>
		/// save false starts a new document; save true writes the document to path.
		/// </summary>
		internal void StartCreatingXML(bool save, string path)
		{
			if (save)
				xmlDoc.Save(path);
			else
			{
				xmlDoc = new XmlDocument();
				xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null));
			}
		}

		internal XmlElement CreateParentNode(string name)
		{
			parentNode = xmlDoc.CreateElement(name);
			return parentNode;
		}

		internal XmlElement CreatingElementNode(string name)
		{
			return xmlDoc.CreateElement(name);
		}

		internal void AddTextToNode(XmlElement element, string text, bool asCData)
		{
			if (asCData)
				element.AppendChild(xmlDoc.CreateCDataSection(text));
			else
				element.AppendChild(xmlDoc.CreateTextNode(text));
		}

		/// <summary>
		/// A child already under this parent stays where it is.
		/// </summary>
		internal void AddToParentNode(XmlElement parent, XmlElement child)
		{
			if (parent != null && child.ParentNode != parent)
				parent.AppendChild(child);
		}

		internal void AddParentNode(XmlElement section)
		{
			AddToParentNode(parentNode, section);
		}

		internal void AddRootNode()
		{
			if (parentNode.ParentNode == null)
				xmlDoc.AppendChild(parentNode);
		}

		internal void AddAttributes(XmlElement element, string name, string value)
		{
			element.SetAttribute(name, value);
		}

		internal void AddMultipleAttributes(XmlElement element, Hashtable attributes)
		{
			foreach (DictionaryEntry attribute in attributes)
				element.SetAttribute(attribute.Key.ToString(), attribute.Value.ToString());
		}
	}
}
