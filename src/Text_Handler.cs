/*
 * Writes a localized name into the Text on the same object. The first call reads a tab-separated
 * table from an embedded resource into a static dictionary keyed by row name and then language.
 * Every later call looks up txt_Name's row under the saved language and falls back to the English
 * column.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Writes txt_Name's name, in the saved "setlanguage", into the Text beside it. The names come
/// from the table Text_Handler.tsv; an unknown language reads English.
/// </summary>
public class Text_Handler : MonoBehaviour
{
	public enum Text_Name
	{
		stag,
		lion,
		elephant,
		bear,
		giraffe,
		wolf,
		zebra,
		rhino,
		bull,
		kingkong,
		dino
	}

	public Text_Name txt_Name;

	private static Dictionary<string, Dictionary<string, string>> names;

	static Dictionary<string, Dictionary<string, string>> load_Names ()
	{
		Dictionary<string, Dictionary<string, string>> table = new Dictionary<string, Dictionary<string, string>> ();
		using (StreamReader reader = new StreamReader (typeof(Text_Handler).Assembly.GetManifestResourceStream ("Text_Handler.tsv")))
		{
			// The header row names the languages, and cell i of each later row is stored under
			// languages[i], so cell 0 is the row key. A row with more cells than the header
			// throws, and a repeated key replaces the earlier row.
			string[] languages = reader.ReadLine ().Split ('\t');
			string line;
			while ((line = reader.ReadLine ()) != null)
			{
				string[] cells = line.Split ('\t');
				table [cells [0]] = new Dictionary<string, string> ();
				for (int i = 1; i < cells.Length; i++)
				{
					table [cells [0]] [languages [i]] = cells [i];
				}
			}
		}
		return table;
	}

	public void Update_language_Theme_Meta ()
	{
		if (names == null)
		{
			names = load_Names ();
		}
		// Throws if the table has no row for this name, or if the row lacks an English cell when
		// the fallback is needed.
		Dictionary<string, string> row = names [txt_Name.ToString ()];
		string text;
		if (!row.TryGetValue (PlayerPrefs.GetString ("setlanguage"), out text))
		{
			text = row ["English"];
		}
		GetComponent<Text> ().text = text;
	}
}
