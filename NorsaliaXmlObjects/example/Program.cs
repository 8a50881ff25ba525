/*
 * Fills a Table with Column items, writes it with ToXmlString, reads that text into a fresh Table
 * and prints what came back.
 */
using System;
using Norsalia.XmlObjects;

// Maps a table and the column names given on the command line to XML, then loads the XML back.
[MappingTo("Column")]
[Key("Name")]
public class Column : XmlItem
{
    public string Name = "";
    public int Width = 80;
}

[CollectionNodeName("Columns")]
[XmlItemType(typeof(Column))]
public class ColumnCollection : XmlItemCollection
{
}

[MappingTo("Table")]
public class Table : XmlItem
{
    public string Caption = "";
    public ColumnCollection Columns = new ColumnCollection();
}

class Program
{
    static void Main(string[] args)
    {
        Table table = new Table();
        table.Caption = args.Length > 0 ? args[0] : "Customers";
        // Later arguments become columns whose width is 40 times their position, so the arguments
        // Orders Id Name give Id width 40 and Name width 80.
        for (int i = 1; i < args.Length; i++)
            table.Columns.Add(new Column { Name = args[i], Width = 40 * i });

        string xml = table.ToXmlString();
        Console.WriteLine(xml);

        Table loaded = new Table();
        loaded.FromXmlString(xml);
        Console.WriteLine("Loaded '" + loaded.Caption + "' with " + loaded.Columns.Count + " columns");
        // The Name key lookup returns the first match, so repeated names print the first column's
        // width.
        foreach (Column column in loaded.Columns)
            Console.WriteLine("  " + column.Name + " width " + ((Column)loaded.Columns[column.Name]).Width);
    }
}
