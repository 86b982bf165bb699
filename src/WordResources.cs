using UnityEngine;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// The words of each language, from Resources strings/<language>, in the form of strings/strings.
/// Each table is loaded on first use.
/// </summary>
public class WordResources
{
    private static Dictionary<string, Dictionary<string, string>> tables = new Dictionary<string, Dictionary<string, string>>();

    public static string GetWord(string key, string language)
    {
        if (!tables.ContainsKey(language))
        {
            TextAsset textAsset = Resources.Load("strings/" + language) as TextAsset;
            Dictionary<string, string> table = new Dictionary<string, string>();
            foreach (StringWrapper word in JsonMapper.ToObject<StringWrapper[]>(textAsset.text))
            {
                table[word.key] = word.content;
            }
            tables.Add(language, table);
        }

        if (tables[language].ContainsKey(key))
        {
            return tables[language][key];
        }
        return "Key No Found:" + key;
    }
}
