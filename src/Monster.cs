/*
 * Maps XML with a RootSection root holding a SubRoot list of Row elements onto Monster records.
 * Save writes a container to a file path, while Load reads one from a Unity Resources text asset.
 */
using System.Xml.Serialization;
using System.IO;
using UnityEngine;

public class Monster
{
    /// <summary>
    /// The row's name attribute is read into this int, so it must parse as an integer or
    /// deserialization fails.
    /// </summary>
    [XmlAttribute("name")]
    public int ID;
    public string Word1;
    public string Word2;
	public string Word3;
	public string Word4;
	public string Word5;
	public string Word6;
    public string Poem;
    public string Point;
}

[XmlRootAttribute("RootSection")]
public class MonsterContainer
{
    [XmlArray("SubRoot"), XmlArrayItem("Row")]
    public Monster[] Monsters;

    public void Save(string path)
    {
        var serializer = new XmlSerializer(typeof(MonsterContainer));
        using(var stream = new FileStream(path, FileMode.Create))
        {
            serializer.Serialize(stream, this);
        }
    }

    public static MonsterContainer Load(string path)
    {
		// If no text asset exists at path, _xml is null and reading its text on the next lines
		// throws.
		TextAsset _xml = Resources.Load(path) as TextAsset;   
		var serializer = new XmlSerializer(typeof(MonsterContainer));
		StringReader _txt=new StringReader(_xml.text);
		MonsterContainer temp = serializer.Deserialize(_txt) as MonsterContainer;
		_txt.Close();
		return temp;
    }

}
