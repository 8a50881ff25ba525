/*
 * Holds an integer size for a field or property, with constants for an unlimited size (-1) and a
 * default string field size (100).
 */
using System;

namespace Norsalia.XmlObjects
{
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = true)]
	public sealed class SizeAttribute : Attribute
	{
		public const int DefaultStringMappingFieldSize = 100;
        
		public const int Unlimited = -1;

		private int mSize;

		public SizeAttribute(int size)
		{
			mSize = size;
		}

		public int Size 
		{
			get { return mSize; }
		}
	}
}
