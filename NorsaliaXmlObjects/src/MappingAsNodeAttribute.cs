/*
 * Flag that ItemType.IsMappingAsNode reads from a field or property; the parameterless form sets
 * it true, and a member without it counts as false.
 */
using System;

namespace Norsalia.XmlObjects
{
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = true)]
	public sealed class MappingAsNodeAttribute : Attribute
	{
		private bool mMappingAsNode;

		public MappingAsNodeAttribute()
		{
			mMappingAsNode = true;
		}

		public MappingAsNodeAttribute(bool mappingToNode)
		{
			mMappingAsNode = mappingToNode;
		}

		public bool MappingToNode
		{
			get 
			{
				return mMappingAsNode;
			}
		}
	}
}
