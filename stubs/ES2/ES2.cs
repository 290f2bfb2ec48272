// Small working replacement for the Easy Save library: paths such as "otherData.txt?tag=Lucky"
// name a file in the save folder and a tag in it; each file holds its tags' values as JSON.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

public static class ES2
{
	/// <summary>
	/// Where the files are kept; the host may point it elsewhere.
	/// </summary>
	public static string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ES2");

	public static bool Exists(string path)
	{
		string[] parts = path.Split("?tag=");
		return Read(parts[0]).ContainsKey(parts[1]);
	}

	public static T Load<T>(string path)
	{
		string[] parts = path.Split("?tag=");
		return JsonSerializer.Deserialize<T>(Read(parts[0])[parts[1]]);
	}

	public static void Save<T>(T value, string path)
	{
		string[] parts = path.Split("?tag=");
		Dictionary<string, string> tags = Read(parts[0]);
		tags[parts[1]] = JsonSerializer.Serialize(value);
		Directory.CreateDirectory(folder);
		File.WriteAllText(FilePath(parts[0]), JsonSerializer.Serialize(tags));
	}

	private static string FilePath(string file)
	{
		return Path.Combine(folder, file);
	}

	private static Dictionary<string, string> Read(string file)
	{
		string filePath = FilePath(file);
		return File.Exists(filePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(filePath)) : new Dictionary<string, string>();
	}
}
