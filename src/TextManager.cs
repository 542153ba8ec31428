using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The game's texts by key, read on first use from the text file that ships with the game,
/// data/Text.csv (columns key and text; the literal \n in a text is a line break). A text that takes
/// values holds {0}-style places for them (Format).
/// </summary>
public class TextManager : MonoBehaviour
{
	/// <summary>The text file.</summary>
	public static string FilePath = Path.Combine(AssetLoader.DataFolder, "Text.csv");

	private static TextManager instance;

	public Dictionary<string, string> textDictionary = new Dictionary<string, string>();

	/// <summary>
	/// Created with its texts on first access, on an object of its own that lives across scene loads.
	/// </summary>
	public static TextManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameObject("TextManager").AddComponent<TextManager>();
				instance.ReadTextFile();
			}
			return instance;
		}
	}

	private void Awake()
	{
		DontDestroyOnLoad(this);
	}

	/// <summary>The text of the key; a key with no text gives the key itself (and a warning).</summary>
	public static string GetString(string key)
	{
		string text;
		if (key != null && Instance.textDictionary.TryGetValue(key, out text))
		{
			return text;
		}
		Debug.LogWarning("[TEXT] no text for the key " + key);
		return key;
	}

	/// <summary>The text of the key with the values put in its {0}, {1} ... places.</summary>
	public static string Format(string key, params object[] args)
	{
		return string.Format(GetString(key), args);
	}

	private void ReadTextFile()
	{
		if (!File.Exists(FilePath))
		{
			Debug.LogWarning("[TEXT] no text file at " + FilePath);
			return;
		}
		FieldReader reader = new FieldReader();
		foreach (string[] cells in CsvReader.ReadFile(FilePath))
		{
			if (!reader.IsValidField())
			{
				reader.ReadField(cells);
				continue;
			}
			reader.SetLine(cells);
			textDictionary[reader.Get("key")] = reader.Get("text");
		}
	}
}
