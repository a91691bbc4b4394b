/*
 * Converts objects to indented JSON text with LitJson, and writes or reads whole text files. The
 * path is the file argument appended directly to Application.dataPath, so file must carry its own
 * leading separator.
 */
using System.IO;
using UnityEngine;

public static class JsonManager
{
	public static string Json(object obj)
	{
		LitJson.JsonWriter writer = new LitJson.JsonWriter();
		writer.PrettyPrint = true;
		LitJson.JsonMapper.ToJson(obj, writer);
		return writer.ToString();
	}

	public static void WriteJson(string json, string file)
	{
		string path = Application.dataPath+file;
		StreamWriter sw = new StreamWriter(path);
		sw.Write(json);
		sw.Close();
	}   
	public static string ReadJson(string file)
	{
		string path = Application.dataPath+file;
		StreamReader sr = new StreamReader(path);
		string json = sr.ReadToEnd();
		sr.Close();
		return json;   
	}
}
