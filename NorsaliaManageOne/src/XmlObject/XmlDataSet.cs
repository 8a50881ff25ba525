/*
 * Holds a data set's caption, name and tables, mapped by attribute to "DataSet".
 */
using Norsalia.XmlObjects;

namespace Norsalia.ManageOne.XmlObject
{		
	[ MappingTo( "DataSet" ) ]
	public class XmlDataSet : XmlItem
	{
		public string Caption = "";
		public string Name = "";
		/// <summary>
		/// Starts as an empty collection, not null, on each new object.
		/// </summary>
		public XmlTableCollection Tables = new XmlTableCollection();
		
		public XmlDataSet()
		{
		}
	}
}
