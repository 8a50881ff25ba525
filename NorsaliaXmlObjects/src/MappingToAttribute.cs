/*
 * Carries an XML name for a class, field or property; ItemType uses it for type names and for its
 * member dictionary, checking the member before its type.
 */
using System;

namespace Norsalia.XmlObjects
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field, Inherited = true)]
	public sealed class MappingToAttribute : Attribute
	{
		public static readonly System.Type AttributeType = typeof(MappingToAttribute);

		private string mMappingTo = "";

		public MappingToAttribute(string mappingTo)
		{
			mMappingTo = mappingTo;
		}

		public string MappingTo 
		{
			get { return mMappingTo; }
		}
	}
}
