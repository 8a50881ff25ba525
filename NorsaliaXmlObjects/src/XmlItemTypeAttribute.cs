/*
 * Records a Type on a class; ItemType.GetXmlItemTypeAttribute finds it on a given type, including
 * inherited attributes.
 */
using System;

namespace Norsalia.XmlObjects
{
	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public class XmlItemTypeAttribute : Attribute
	{
		private System.Type mXmlItemType;

		public XmlItemTypeAttribute(System.Type xmlItemType)
		{
			mXmlItemType = xmlItemType;
		}

		public System.Type XmlItemType
		{
			get 
			{
				return mXmlItemType;
			}
		}
	}
}
