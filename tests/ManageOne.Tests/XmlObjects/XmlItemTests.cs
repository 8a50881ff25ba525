/*
 * Defines three mapped classes, Column keyed by Name, ColumnCollection and Grid, whose attributes
 * choose node names, attribute names and item types. The tests turn a Grid into an XML string,
 * write it to a file, load it into a new Grid and compare each field. They also check bool casing,
 * node lookup by name, failing loads, and the SerializeHelper string form of objects.
 */
using System;
using System.IO;
using Norsalia.XmlObjects;
using Xunit;

namespace ManageOne.Tests.XmlObjects
{
    /// <summary>
    /// Key("Name") lets the collection's string indexer find a Column by its Name value.
    /// </summary>
    [MappingTo("Column")]
    [Key("Name")]
    public class Column : XmlItem
    {
        public string Name = "";
        /// <summary>
        /// The field is written and read as "Width", as the expected XML prefix shows.
        /// </summary>
        [MappingTo("Width")]
        public int ColumnWidth;
        public bool Visible;
        [MappingAsNode]
        public string Note;
        /// <summary>
        /// Array elements are named "Tag"; a null element comes back as an empty string.
        /// </summary>
        [ArrayPropertyName("Tag")]
        public string[] Tags;
        /// <summary>
        /// Declared as object, yet a Version stored here comes back as an equal Version.
        /// </summary>
        public object Extra;
    }

    /// <summary>
    /// Items of this collection are written under a "Columns" node and read back as Column.
    /// </summary>
    [CollectionNodeName("Columns")]
    [XmlItemType(typeof(Column))]
    public class ColumnCollection : XmlItemCollection
    {
    }

    [MappingTo("Grid")]
    public class Grid : XmlItem
    {
        public string Caption = "";
        public ColumnCollection Columns = new ColumnCollection();
        public Column Focused;
    }

    public class XmlItemTests
    {
        static Grid Sample()
        {
            Grid grid = new Grid();
            grid.Caption = "a<b";
            // The values carry "&", "<" and ">" and a null array entry, so escaping and null
            // handling are both checked.
            grid.Columns.Add(new Column { Name = "ID", ColumnWidth = 40, Visible = true, Note = "key & id", Tags = new[] { "x", "a&<b>", null }, Extra = new Version(1, 2) });
            grid.Columns.Add(new Column { Name = "Name", ColumnWidth = 120 });
            grid.Focused = new Column { Name = "Name" };
            return grid;
        }

        [Fact]
        public void ObjectsSaveToXmlAndLoadBack()
        {
            string xml = Sample().ToXmlString();
            // Attributes follow field order, < is escaped as &lt;, and bools are written as "True"
            // by default.
            Assert.StartsWith("<Grid Caption=\"a&lt;b\"><Columns><Column Name=\"ID\" Width=\"40\" Visible=\"True\"", xml);

            string file = Path.GetTempFileName();
            File.WriteAllText(file, xml);
            Grid loaded = new Grid();
            try
            {
                // Load returns true on success and records the path in XmlFile, which still holds
                // it after the file is deleted.
                Assert.True(loaded.Load(file));
            }
            finally
            {
                File.Delete(file);
            }
            Assert.Equal(file, loaded.XmlFile);
            Assert.Equal("a<b", loaded.Caption);
            Assert.Equal(2, loaded.Columns.Count);
            Column id = (Column)loaded.Columns["ID"];
            Assert.Equal(40, id.ColumnWidth);
            Assert.True(id.Visible);
            Assert.Equal("key & id", id.Note);
            Assert.Equal(new[] { "x", "a&<b>", "" }, id.Tags);
            Assert.Equal(new Version(1, 2), id.Extra);
            Assert.Equal(120, ((Column)loaded.Columns[1]).ColumnWidth);
            Assert.Equal("Name", loaded.Focused.Name);
            // A key that no column has gives null, not an exception.
            Assert.Null(loaded.Columns["none"]);
        }

        [Fact]
        public void BoolsAreLowerCasedWhenAsked()
        {
            // The switch is static, so it is reset in finally to keep other tests writing "True".
            XmlMappingBehavior.BoolValueLowerCase = true;
            try
            {
                Assert.Contains("Visible=\"true\"", new Column { Visible = true }.ToXmlString());
            }
            finally
            {
                XmlMappingBehavior.BoolValueLowerCase = false;
            }
        }

        [Fact]
        public void FromXmlStringFindsTheNamedNodeOrFails()
        {
            Column c = new Column();
            // The second argument names the node to look for inside the document.
            Assert.True(c.FromXmlString("<Root><Column Name=\"N\" Width=\"7\" /></Root>", "Column"));
            Assert.Equal(7, c.ColumnWidth);
            // A missing node, malformed XML and a missing file all give false instead of throwing.
            Assert.False(c.FromXmlString("<Root />", "Column"));
            Assert.False(c.FromXmlString("<Root"));
            Assert.False(c.Load("/no/such/file.xml"));
        }

        [Fact]
        public void ObjectsSerializeToStringAndBack()
        {
            // EncodeToString adds an "Object:" prefix, and DecodeToObject gives null for a string
            // without it.
            string s = SerializeHelper.EncodeToString(new Version(3, 4));
            Assert.StartsWith("Object:", s);
            Assert.Equal(new Version(3, 4), SerializeHelper.DecodeToObject(s, typeof(Version)));
            Assert.Null(SerializeHelper.DecodeToObject("3,4", typeof(Version)));
            // a value comes back only as the type its member declares
            Assert.Throws<System.Runtime.Serialization.SerializationException>(() => SerializeHelper.DecodeToObject(s, typeof(System.Collections.ArrayList)));
        }
    }
}
