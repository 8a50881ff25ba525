/*
 * Holds the XML node name for a collection type; ItemType matches it in GetCollectionType and
 * treats any type carrying it as a direct collection.
 */
using System;

namespace Norsalia.XmlObjects
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field, Inherited = true)]

	public sealed class CollectionNodeNameAttribute : Attribute
	{
		private string mCollectionNodeName = "";

		public CollectionNodeNameAttribute(string collectionNodeName)
		{
			mCollectionNodeName = collectionNodeName;
		}

		public string CollectionNodeName 
		{
			get { return mCollectionNodeName; }
		}
	}
}
