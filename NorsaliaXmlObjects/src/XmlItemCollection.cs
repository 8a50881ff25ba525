using System;
using System.Collections;
using System.Text;
using System.Xml;

namespace Norsalia.XmlObjects
{
	/// <summary>
	/// Base class of the collections of XML items. A subclass names its node with [CollectionNodeName] and
	/// the type of its items with [XmlItemType]; items are looked up by the member their class names with [Key].
	/// </summary>
	public class XmlItemCollection : CollectionBase
	{
		public XmlItemCollection()
		{
		}

		public XmlItem this[int index]
		{
			get { return (XmlItem)List[index]; }
		}

		public XmlItem this[string key]
		{
			get
			{
				foreach (XmlItem item in List)
				{
					ItemType itemType = new ItemType(item);
					KeyAttribute keyAttr = itemType.GetKeyAttribute();
					if (keyAttr != null && key == Convert.ToString(itemType.GetValue(itemType.GetMappingName(keyAttr.Name))))
						return item;
				}
				return null;
			}
		}

		public int Add(XmlItem item)
		{
			return List.Add(item);
		}

		private string CollectionNodeName
		{
			get
			{
				object[] attr = GetType().GetCustomAttributes(typeof(CollectionNodeNameAttribute), true);
				return attr.Length > 0 ? ((CollectionNodeNameAttribute)attr[0]).CollectionNodeName : GetType().Name;
			}
		}

		public bool FromNode(XmlNode node)
		{
			Clear();
			object[] attr = GetType().GetCustomAttributes(typeof(XmlItemTypeAttribute), true);
			if (attr.Length == 0)
				return false;
			Type itemType = ((XmlItemTypeAttribute)attr[0]).XmlItemType;
			foreach (XmlNode child in node.ChildNodes)
			{
				if (child.NodeType != XmlNodeType.Element)
					continue;
				XmlItem item = (XmlItem)Activator.CreateInstance(itemType);
				item.FromNode(child);
				Add(item);
			}
			return true;
		}

		public string ToXmlString()
		{
			StringBuilder b = new StringBuilder();
			foreach (XmlItem item in List)
				b.Append(item.ToXmlString());
			return string.Format("<{0}>{1}</{0}>", CollectionNodeName, b);
		}
	}
}
