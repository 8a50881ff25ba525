/*
 * Contract for objects read from XML attributes, nodes, files or strings and written back as an
 * XML string; loaders return a bool.
 */
using System.Text;
using System.Xml;

namespace Norsalia.XmlObjects
{
	public interface IXmlObject
	{
		string XmlFile { get; set; }

		bool FromAttribute(XmlNode node);

		bool FromNode(XmlNode node);

		bool Load(string xmlFile);

		bool Load(string xmlFile, Encoding encoding);
 
		bool FromXmlString(string sXml);

		bool FromXmlString(string sXml, string nodeName);

		string ToXmlString();
	}
}
