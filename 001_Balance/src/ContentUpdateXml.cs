using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// The update server's description of a content update: its version, free-form userData and the
/// items (e.g. "Balance") with the files to download.
/// </summary>
[XmlRoot("content")]
public class ContentUpdateXml
{
    [XmlAttribute]
    public string version;

    [XmlElement]
    public string userData;

    [XmlElement("item")]
    public List<Item> items = new List<Item>();

    public class Item
    {
        [XmlAttribute]
        public string name;

        [XmlElement("file")]
        public List<File> files = new List<File>();

        public class File
        {
            [XmlAttribute]
            public string url;
        }
    }

    /// <summary>
    /// Null when the item is missing or has no files.
    /// </summary>
    public Item.File GetFirstFileFromItem(string itemName)
    {
        var item = items.Find(i => i.name == itemName);
        return item == null || item.files.Count == 0 ? null : item.files[0];
    }

    public static ContentUpdateXml FromXml(string xml)
    {
        return (ContentUpdateXml)new XmlSerializer(typeof(ContentUpdateXml)).Deserialize(new StringReader(xml));
    }

    public string ToXml()
    {
        var writer = new StringWriter();
        new XmlSerializer(typeof(ContentUpdateXml)).Serialize(writer, this);
        return writer.ToString();
    }
}
