/*
 * Maps a Table node, keyed by Name, to its caption and field collection, and offers a collection
 * of such tables with typed indexers.
 */
using Norsalia.XmlObjects;

namespace Norsalia.ManageOne.XmlObject
{
    /// <summary>
    /// 表：名称、标题和字段
    /// </summary>
    [MappingTo("Table")]
    [Key("Name")]
    public class XmlTable : XmlItem
    {
        public string Caption = "";
        public string Name = "";
        /// <summary>
        /// Each table owns its own field collection, created with the table.
        /// </summary>
        public XmlFieldCollection Fields = new XmlFieldCollection();
    }

    /// <summary>
    /// 表集合
    /// </summary>
    [CollectionNodeName("Tables")]
    [XmlItemType(typeof(XmlTable))]
    public class XmlTableCollection : XmlItemCollection
    {
        public new XmlTable this[int index]
        {
            get { return (XmlTable)base[index]; }
        }

        public new XmlTable this[string name]
        {
            // The cast throws InvalidCastException if the stored item is not an XmlTable.
            get { return (XmlTable)base[name]; }
        }
    }
}
