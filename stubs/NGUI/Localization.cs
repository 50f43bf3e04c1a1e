// Stand-in for NGUI's Localization: texts by key in the chosen language, read once from the CSV text
// asset "Localization" (header "KEY,<language>,<language>...", quoted cells may hold commas and "").
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class Localization
{
    static string[] mLanguages;
    static Dictionary<string, string[]> mTexts;
    static int mColumn;

    /// <summary>The current language, a header name; an unknown one selects the first language.</summary>
    public static string language
    {
        get { Load(); return mColumn < mLanguages.Length ? mLanguages[mColumn] : null; }
        set { Load(); mColumn = Math.Max(0, Array.IndexOf(mLanguages, value)); }
    }

    /// <summary>The key's text in the current language, or the key itself when it has none.</summary>
    public static string Get(string key)
    {
        Load();
        string[] row;
        return mTexts.TryGetValue(key, out row) && mColumn < row.Length && row[mColumn].Length > 0 ? row[mColumn] : key;
    }

    static void Load()
    {
        if (mTexts != null) return;
        mTexts = new Dictionary<string, string[]>();
        mLanguages = new string[0];
        TextAsset asset = Resources.Load<TextAsset>("Localization");
        if (asset == null) return;
        List<string[]> rows = ParseCsv(asset.text);
        if (rows.Count == 0) return;
        mLanguages = rows[0][1..];
        for (int i = 1; i < rows.Count; i++)
            mTexts[rows[i][0]] = rows[i][1..];
    }

    static List<string[]> ParseCsv(string text)
    {
        List<string[]> rows = new List<string[]>();
        List<string> row = new List<string>();
        StringBuilder cell = new StringBuilder();
        bool quoted = false;
        for (int i = 0; i <= text.Length; i++)
        {
            char c = i < text.Length ? text[i] : '\n';
            if (quoted)
            {
                if (c != '"') cell.Append(c);
                else if (i + 1 < text.Length && text[i + 1] == '"') { cell.Append('"'); i++; }
                else quoted = false;
            }
            else if (c == '"') quoted = true;
            else if (c == ',') { row.Add(cell.ToString()); cell.Clear(); }
            else if (c == '\n' || c == '\r')
            {
                row.Add(cell.ToString());
                cell.Clear();
                if (row.Count > 1 || row[0].Length > 0) rows.Add(row.ToArray());
                row.Clear();
            }
            else cell.Append(c);
        }
        return rows;
    }
}
