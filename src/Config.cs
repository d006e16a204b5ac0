/*
 * Holds app-wide constants and a localization table. The static constructor builds the table once
 * from the Resources text asset "localize", read as comma-separated lines whose first line names
 * the columns. Each later row maps its first field to a column-name-to-text dictionary.
 * GetLocalize reads that dictionary under the current locale, which is "cn" for a Chinese system
 * language and "en" otherwise. If the key or locale is absent, it returns the key itself.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Config
{
	
	public const bool DEBUG = false;

	public const bool FREE = true;

	public const string APP_NAME = "Frog Run";

	public const string CURRENT_URL = "https://itunes.apple.com/us/app/id0000000000";

	private const string LOCALE_EN = "en";

	private const string LOCALE_CN = "cn";

	public static string locale = LOCALE_EN;

	static Dictionary<string, Dictionary<string, string>> localizeMap = new Dictionary<string, Dictionary<string, string>> ();

	static Config ()
	{
		if (SystemLanguage.Chinese.Equals (Application.systemLanguage) || SystemLanguage.ChineseSimplified.Equals (Application.systemLanguage)) {
			locale = LOCALE_CN;
		}

		TextAsset shareTextAsset = Resources.Load<TextAsset> ("localize");
		
		if (shareTextAsset == null || "".Equals (shareTextAsset.text)) {
			Debug.LogError ("localize info not exist!");
			return;
		}

		string[] shareTextInfoLines = shareTextAsset.text.Replace ("\r", "").Split ('\n');
		if (shareTextInfoLines == null || shareTextInfoLines.Length < 1) {
			Debug.LogError ("localize info not exist!");
			return;
		}
		
		string shareTextTitleLine = shareTextInfoLines [0];
		if (shareTextTitleLine == null || shareTextTitleLine.Equals ("") || shareTextTitleLine.Split (',').Length < 1) {
			Debug.LogError ("localize title not correct!");
			return;
		}
		
		string[] localizeTitles = shareTextTitleLine.Split (',');
		int titlesLength = localizeTitles.Length;
		
		// A row whose field count differs from the header is skipped with a warning, so a text
		// containing a comma loses its whole row. The warning gives the 1-based line in the file.
		for (int i = 1, length = shareTextInfoLines.Length; i < length; i++) {
			string infoLine = shareTextInfoLines [i];
			if (infoLine == null || infoLine.Split (',').Length != titlesLength) {
				Debug.LogWarning (string.Format ("line {0} not corret!", i + 1));
				continue;
			}

			string[] infos = infoLine.Split (',');
			Dictionary<string, string> item = new Dictionary<string, string> ();
			// A repeated key merges into the existing entry, and later rows overwrite earlier
			// values column by column.
			if (localizeMap.ContainsKey (infos [0])) {
				item = localizeMap [infos [0]];
			} else {
				localizeMap [infos [0]] = item;
			}

			for (int j = 1, length2 = titlesLength; j < length2; j++) {
				// Literal backslash-n sequences in the file become real line breaks.
				item [localizeTitles [j]] = infos [j].Replace ("\\n", "\n");
			}
		}
	}


	public static string GetLocalize (string key)
	{
		if (localizeMap.ContainsKey (key) && localizeMap [key].ContainsKey (locale)) {
			return localizeMap [key] [locale];
		}
		return key;
	}

}
