/*
 * Maps an object's persistent fields and properties to and from one XML element, with ItemType
 * doing the reflection lookups. Load and FromXmlString parse text and hand an element to FromNode.
 * FromNode applies the attributes first, then turns each child element into a collection, a nested
 * item, an array or a plain value. ToXmlString writes the reverse and asks nested items and
 * collections for their own markup.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security;
using System.Text;
using System.Xml;

namespace Norsalia.XmlObjects
{
	/// <summary>
	/// Base class of the objects mapped to an XML element. Storable members are the element's attributes, or
	/// child nodes when marked [MappingAsNode]; arrays, XmlItem members and collections are child nodes.
	/// </summary>
	public class XmlItem : IXmlObject
	{
		private string mXmlFile = "";

		public XmlItem()
		{
		}

		[NonPersistent]
		public string XmlFile
		{
			get { return mXmlFile; }
			set { mXmlFile = value; }
		}

		/// <summary>
		/// SetValue skips any attribute whose name ItemType gives no type for, and the result is
		/// true whatever the node holds.
		/// </summary>
		public bool FromAttribute(XmlNode node)
		{
			ItemType itemType = new ItemType(this);
			foreach (XmlAttribute attr in node.Attributes)
				SetValue(itemType, attr.Name, attr.Value);
			return true;
		}

		public bool FromNode(XmlNode node)
		{
			FromAttribute(node);
			ItemType itemType = new ItemType(this);
			foreach (XmlNode child in node.ChildNodes)
			{
				if (child.NodeType != XmlNodeType.Element)
					continue;
				string name = child.Name;
				// The name is passed by ref, so this lookup may rewrite it before the collection
				// member is fetched under its mapping name.
				Type t = itemType.GetCollectionType(ref name);
				if (t != null)
				{
					name = itemType.GetMappingName(name);
					XmlItemCollection items = (XmlItemCollection)itemType.GetValue(name);
					// An existing collection is reused and cleared by its own FromNode, and only a
					// null member gets a new instance of the mapped type.
					if (items == null)
					{
						items = (XmlItemCollection)Activator.CreateInstance(t);
						itemType.SetValue(name, items);
					}
					items.FromNode(child);
					continue;
				}

				t = itemType.GetType(name);
				if (t == null)
					continue;
				if (t.IsSubclassOf(typeof(XmlItem)))
				{
					XmlItem item = (XmlItem)Activator.CreateInstance(t);
					item.FromNode(child);
					itemType.SetValue(name, item);
				}
				else if (t.IsArray && child.SelectSingleNode("*") != null)
				{
					// Each element child's inner text is converted to the element type in order,
					// so <Sizes><i>1</i><i>2</i></Sizes> on an int[] member gives {1, 2}. An array
					// node without element children takes the plain-value path instead.
					Type elementType = t.GetElementType();
					XmlNodeList elements = child.SelectNodes("*");
					Array a = Array.CreateInstance(elementType, elements.Count);
					for (int i = 0; i < a.Length; i++)
						a.SetValue(Convert.ChangeType(elements[i].InnerText, elementType), i);
					itemType.SetValue(name, a);
				}
				else
					SetValue(itemType, name, child.InnerText);
			}
			return true;
		}

		public bool Load(string xmlFile)
		{
			return Load(xmlFile, Encoding.UTF8);
		}

		public bool Load(string xmlFile, Encoding encoding)
		{
			XmlDocument doc = new XmlDocument();
			// Read and parse errors give false and leave XmlFile unchanged, because the path is
			// stored only after the document has parsed.
			try
			{
				using (StreamReader reader = new StreamReader(xmlFile, encoding))
					doc.Load(reader);
			}
			catch (IOException) { return false; }
			catch (XmlException) { return false; }
			XmlFile = xmlFile;
			return FromNode(doc.DocumentElement);
		}

		public bool FromXmlString(string sXml)
		{
			XmlDocument doc = new XmlDocument();
			try { doc.LoadXml(sXml); }
			catch (XmlException) { return false; }
			return FromNode(doc.DocumentElement);
		}

		public bool FromXmlString(string sXml, string nodeName)
		{
			XmlDocument doc = new XmlDocument();
			try { doc.LoadXml(sXml); }
			catch (XmlException) { return false; }
			XmlNodeList nodes = doc.GetElementsByTagName(nodeName);
			if (nodes.Count == 0)
				return false;
			return FromNode(nodes[0]);
		}

		public string ToXmlString()
		{
			return ToXmlString(new ItemType(this).GetMappingName());
		}

		internal string ToXmlString(string nodeName)
		{
			ItemType itemType = new ItemType(this);
			StringBuilder attributes = new StringBuilder();
			StringBuilder nodes = new StringBuilder();
			// Fields come before properties in the output, since both arrays are copied into one
			// in that order.
			MemberInfo[] fields = itemType.GetPersistentFields();
			MemberInfo[] properties = itemType.GetPersistentProperties();
			MemberInfo[] members = new MemberInfo[fields.Length + properties.Length];
			fields.CopyTo(members, 0);
			properties.CopyTo(members, fields.Length);
			foreach (MemberInfo mi in members)
			{
				string name = itemType.GetMappingName(mi.Name);
				Type t = mi is FieldInfo ? ((FieldInfo)mi).FieldType : ((PropertyInfo)mi).PropertyType;
				if (t.IsSubclassOf(typeof(XmlItemCollection)) || t.IsSubclassOf(typeof(XmlItem)))
				{
					// A collection is written under its own node name and a nested item under this
					// member's mapped name, while a null value writes nothing.
					object item = itemType.GetValue(name);
					if (item is XmlItemCollection)
						nodes.Append(((XmlItemCollection)item).ToXmlString());
					else if (item != null)
						nodes.Append(((XmlItem)item).ToXmlString(name));
					continue;
				}

				object value = itemType.GetValueEx(mi);
				if (value == null)
					continue;
				// Array text that already starts with '<' goes in as markup, and any other text is
				// escaped.
				if (t.IsArray)
					nodes.AppendFormat("<{0}>{1}</{0}>", name, value.ToString().StartsWith("<") ? value : SecurityElement.Escape(value.ToString()));
				else if (itemType.IsMappingAsNode(mi))
					nodes.AppendFormat("<{0}>{1}</{0}>", name, SecurityElement.Escape(Convert.ToString(value)));
				else
					attributes.AppendFormat(" {0}=\"{1}\"", name, SecurityElement.Escape(Convert.ToString(value)));
			}

			// With no child content the element closes itself, as in <Column Name="Id" />.
			if (nodes.Length == 0)
				return string.Format("<{0}{1} />", nodeName, attributes);
			return string.Format("<{0}{1}>{2}</{0}>", nodeName, attributes, nodes);
		}

		private static void SetValue(ItemType itemType, string name, string value)
		{
			Type t = itemType.GetType(name);
			if (t == null)
				return;
			// For non-string members, text starting with Object: is decoded by SerializeHelper,
			// and any other text goes to ItemType unchanged.
			if (t != typeof(string) && value.StartsWith("Object:"))
				itemType.SetValue(name, SerializeHelper.DecodeToObject(value, t));
			else
				itemType.SetValue(name, value);
		}
	}
}
