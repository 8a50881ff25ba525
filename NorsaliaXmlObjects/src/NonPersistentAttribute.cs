/*
 * Marker that makes ItemType leave a field or property out of its persistent field and property
 * lists.
 */
using System;

namespace Norsalia.XmlObjects
{
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = true)]
	public sealed class NonPersistentAttribute : Attribute
	{
		public static readonly System.Type AttributeType = typeof(NonPersistentAttribute);
		
		public NonPersistentAttribute()
		{
		}
	}
}
