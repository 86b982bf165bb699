/*
 * Keeps a table of keyed strings in two synchronized views, an array for index access and a
 * dictionary for key access, loaded lazily from a JSON text asset. Readers call init on first use.
 * Add and Remove change both views, and SaveToTxt writes the array back as JSON under the
 * project's Resources folder.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System.IO;

public class StringWrapper
{
    public string key;
    public string content;

    public void RegenerateKey()
    {
        // The key is the current local time in ticks, written as text.
        key = string.Empty + System.DateTime.Now.Ticks;
    }
}

public class JsonReader
{
    private static StringWrapper[] wordlist;

    public static Dictionary<string, StringWrapper> wordDics;

    public static StringWrapper[] words()
    {
        if (wordlist == null) init();

        return wordlist;
    }

    /// <summary>
    /// Builds a copy one entry shorter that skips index, so index must lie within the current
    /// array; the entry's key is also dropped from the dictionary.
    /// </summary>
    public static void Remove(int index)
    {
        StringWrapper[] newList = new StringWrapper[wordlist.Length - 1];
        for (int i = 0; i < wordlist.Length; i++)
        {
            if (i < index)
            {
                newList[i] = wordlist[i];
            }
            else if (i > index)
            {
                newList[i - 1] = wordlist[i];
            }
        }

        wordDics.Remove(wordlist[index].key);

        wordlist = newList;
    }

    public static void SaveToTxt()
    {
        string textpath = Application.dataPath + "/Resources/strings/strings.txt";
        // Passing false overwrites the file instead of appending.
        StreamWriter writer = new StreamWriter(textpath, false);
        string json = JsonMapper.ToJson(wordlist);
        writer.WriteLine(json);
        writer.Flush();
        writer.Close();
    }

    public static void Add(StringWrapper wraper)
    {
        if (wordlist == null) init();

        StringWrapper[] newList = new StringWrapper[wordlist.Length + 1];
        for (int i = 0; i < wordlist.Length; i++)
        {
            newList[i] = wordlist[i];
        }

        newList[newList.Length - 1] = wraper;
        wordlist = newList;

        // Dictionary.Add throws if the key already exists.
        wordDics.Add(wraper.key, wraper);
    }

    public static StringWrapper[] wordsWithSubString(string s)
    {
        if (wordlist == null) init();

        List<StringWrapper> list = new List<StringWrapper>();

        for (int i = 0; i < wordlist.Length; i++)
        {
            // Contains is case-sensitive.
            if (wordlist[i].content.Contains(s))
            {
                list.Add(wordlist[i]);
            }
        }
        return list.ToArray();
    }

    public static string word(int index)
    {
        if (wordlist == null) init();

        // An out-of-range index returns a message string instead of throwing.
        if (index >= wordlist.Length || index < 0)
        {
            return "Array Index Out of Bounds";
        }

        return wordlist[index].content;
    }

    public static string wordByKey(string key)
    {
        if (wordlist == null) init();

        if (wordDics.ContainsKey(key))
        {
            return wordDics[key].content;
        }
        else
        {
            return "Key No Found:" + key;
        }
    }

    public static void init()
    {
        TextAsset textAsset = null;
        string str = string.Empty;

        // Resources.Load takes the path without its extension, relative to a Resources folder.
        textAsset = Resources.Load("strings/strings") as TextAsset;
        str = textAsset.text;

        wordlist = JsonMapper.ToObject<StringWrapper[]>(str);

        ConvertDict();
    }

    public static void ConvertDict()
    {
        wordDics = new Dictionary<string, StringWrapper>();
        int max = wordlist.Length;

        for (int i = 0; i < max; i++)
        {
            // Duplicate keys in the loaded data make Add throw here.
            wordDics.Add(wordlist[i].key, wordlist[i]);
        }
    }
	
	public static void write()
	{
		
	}

    void Update()
    {

    }
}
