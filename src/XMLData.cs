/*
 * Loads and saves one object of type T as XML text through XmlSerializer. The source is a file
 * beside the app, a Resources asset, or a file with a bundled fallback, depending on the mode
 * text. GetData caches the deserialized object; SaveData replaces the cache and writes the XML in
 * the two file-backed modes.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Text;
using UnityEngine;

public class XMLData<T>
{
    enum Mode
    {
        Extern, // Default
        Resource,
        DB
    }


    string _FileName;
    string _data;
    T _obj;

    Mode mode;

    public XMLData(string file, string modeText)
    {
        mode = ZALVEROUtil.ToEnum<XMLData<T>.Mode>(modeText);
        if (mode == Mode.Extern)
        {
            _FileName = file + ".xml";
        }
        else if (mode == Mode.DB)
        {
            _FileName = file + ".xml";
        }
        else if (mode == Mode.Resource)
        {
            // Resources.Load takes a path under a Resources folder without an extension, so this
            // mode adds no .xml.
            _FileName = "XML/" + file;
        }
    }

	public T LoadData()
	{
        LoadXML();
        // A missing Extern file reads as an empty string, which gives default(T) instead of a
        // deserialize error.
        if (_data == string.Empty)
            _obj = default(T);
        else
		    _obj = (T)DeserializeObject(_data);
		return _obj;
	}

    public T GetData()
    {
        // Only a non-null cache is reused, so if loading gave null the source is read again on
        // each call.
        if (_obj != null)
            return _obj;

        return LoadData();
	}

	public void SaveData(T data)
	{
        _obj = data;
        _data = SerializeObject(data);
        // CreateXML has no Resource branch, so in that mode only the in-memory copy changes.
        CreateXML();
    }


	string UTF8ByteArrayToString(Byte[] characters) 
	{        
		UTF8Encoding encoding = new UTF8Encoding();
		
		String constructedString = encoding.GetString(characters);
		return (constructedString);
	}
	
	Byte[] StringToUTF8ByteArray(string pXmlString) 
	{
		UTF8Encoding encoding = new UTF8Encoding();
		Byte[] byteArray = encoding.GetBytes(pXmlString);
		return byteArray;
	}


    string SerializeObject(System.Object pObject)  
    {         
        String XmlizedString = null;
        MemoryStream memoryStream = new MemoryStream();
        XmlSerializer xs = new XmlSerializer(typeof(T));
        XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
		xs.Serialize(xmlTextWriter, pObject);
		memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
		XmlizedString = UTF8ByteArrayToString(memoryStream.ToArray());
		return XmlizedString;
	}
	
	object DeserializeObject(String pXmlizedString) 
	{
		XmlSerializer xs = new XmlSerializer(typeof(T));
		MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
		return xs.Deserialize(memoryStream);
	}

	private void CreateXML()
    {
        if (mode == Mode.Extern)
		{
			WriteStringToFile(_data, _FileName);
		}
		else if (mode == Mode.DB)
		{
            WriteStringToFile(_data, _FileName);
		}
	}

	private void LoadXML()
    {
        if (mode == Mode.Extern)
		{
			_data = ReadStringFromFile(_FileName);
		}
        else if (mode == Mode.DB)
        {
            FileInfo fi = new FileInfo(pathForDocumentsFile(_FileName));
            if (!fi.Exists)
            {
                // With no saved DB file yet, the bundled XML/DB text asset is used rather than a
                // file named after _FileName; a later SaveData creates the real file.
                TextAsset xml = Resources.Load("XML/DB") as TextAsset;
                _data = xml.text;
                return;
            }
            _data = ReadStringFromFile(_FileName);
        }
		else if (mode == Mode.Resource)
		{
			TextAsset xml = Resources.Load(_FileName) as TextAsset;
			_data = xml.text;
		}
	}

    public  void WriteStringToFile(string str, string filename)
    {
        string realPath = pathForDocumentsFile(filename);

        // FileMode.Create overwrites any existing file, and WriteLine adds a trailing newline
        // after the XML.
        FileStream fs = new FileStream(realPath, FileMode.Create, FileAccess.Write);
        StreamWriter sw = new StreamWriter(fs);
        sw.WriteLine(str);
        sw.Close();
        fs.Close();
    }

	public string ReadStringFromFile(string filename)
	{
        string realPath = pathForDocumentsFile(filename);

        if( System.IO.File.Exists( realPath ) )
		{
	        FileStream fs = new FileStream(realPath, FileMode.Open, FileAccess.Read);
	        StreamReader sr = new StreamReader(fs);
			string str = null;
			str = sr.ReadToEnd();
			sr.Close();
			fs.Close();
			return str;
		}
		
		return string.Empty;
    }

    public string pathForDocumentsFile(string filename)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // Drops the five-character /Data, then the app bundle folder: /var/app/Game.app/Data
            // becomes /var/app, and the file goes in /var/app/Documents.
            string path = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
            path = path.Substring(0, path.LastIndexOf('/'));
            return Path.Combine(Path.Combine(path, "Documents"), filename);
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            string path = Application.persistentDataPath;
            // Uses the parent folder of persistentDataPath, not persistentDataPath itself.
            path = path.Substring(0, path.LastIndexOf('/'));
            return Path.Combine(path, filename);
        }
        else
        {
            // The parent of Application.dataPath, which in the editor is the project folder
            // holding Assets.
            string path = Application.dataPath;
            path = path.Substring(0, path.LastIndexOf('/'));
            return Path.Combine(path, filename);
        }
    }
}
