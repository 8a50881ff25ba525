/*
 * Attribute for fields and properties, inherited by subclasses, that only holds the name string
 * given to it.
 */
using System;

namespace Norsalia.XmlObjects
{
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = true)]
	public sealed class ArrayPropertyNameAttribute : Attribute
	{
		private string mName = "";

		public ArrayPropertyNameAttribute(string name)
		{
			mName = name;
		}

		public string Name 
		{
			get { return mName; }
		}
	}
}
