using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Looks texts up in the table Resources/Localization.txt: one line a key, one column a language,
/// the first line naming the columns. A language without an entry falls back to English.
/// </summary>
public class Localize : MonoBehaviour
{
	public static string currentLanguage = "English";
	/// <summary>While set, a Localize with a key refreshes its Text in the current language.</summary>
	public static bool UpdateLanguage;
	static Dictionary<string, string[]> table;
	static string[] languages;

	/// <summary>The key this object's Text shows, if any.</summary>
	public string key;

	public static void SetCurrentLanguage(SystemLanguage language)
	{
		currentLanguage = language.ToString();
	}

	public string LocalizeText(string key)
	{
		if (table == null)
		{
			table = new Dictionary<string, string[]>();
			string[] lines = Resources.Load<TextAsset>("Localization").text.Replace("\r", "").Split('\n');
			languages = lines[0].Split('\t');
			for (int i = 1; i < lines.Length; i++)
			{
				string[] cells = lines[i].Split('\t');
				table[cells[0]] = cells;
			}
		}
		string[] row = table[key];
		int column = System.Array.IndexOf(languages, currentLanguage);
		return column > 0 && column < row.Length && row[column] != "" ? row[column] : row[System.Array.IndexOf(languages, "English")];
	}

	void Update()
	{
		if (UpdateLanguage && !string.IsNullOrEmpty(key))
		{
			GetComponent<Text>().text = LocalizeText(key);
		}
	}
}
