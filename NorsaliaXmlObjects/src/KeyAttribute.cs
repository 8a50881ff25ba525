/*
 * Class attribute holding a member name; XmlItemCollection's string indexer matches items on that
 * member's value.
 */
using System;

namespace Norsalia.XmlObjects
{
	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public sealed class KeyAttribute : Attribute
	{
		private string mName = "";

		public KeyAttribute(string name)
		{
			mName = name;
		}

		public string Name 
		{
			get { return mName; }
		}
	}
}
