/*
 * Uses the same XML layout and Load/Save pair as MonsterContainer, but each Row holds only Word1
 * and the rows are stored in puzles.
 */
using System.Xml.Serialization;
using System.IO;
using UnityEngine;

public class PuzzleWord
{
    public string Word1;
}

[XmlRootAttribute("RootSection")]
public class PuzzleWordContainer
{
    [XmlArray("SubRoot"), XmlArrayItem("Row")]
    public PuzzleWord[] puzles;

    public void Save(string path)
    {
        var serializer = new XmlSerializer(typeof(PuzzleWordContainer));
        using(var stream = new FileStream(path, FileMode.Create))
        {
            serializer.Serialize(stream, this);
        }
    }

    public static PuzzleWordContainer Load(string path)
    {
		
		// The path is relative to a Resources folder; with no matching text asset, _xml is null
		// and _xml.text throws.
		TextAsset _xml = Resources.Load(path) as TextAsset;   
		var serializer = new XmlSerializer(typeof(PuzzleWordContainer));
  		
		StringReader _txt=new StringReader(_xml.text);
		PuzzleWordContainer temp = serializer.Deserialize(_txt) as PuzzleWordContainer;
		_txt.Close();
		return temp;
    }

}
