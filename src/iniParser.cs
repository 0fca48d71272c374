/*
 * Holds key/value pairs with optional comments in three parallel ArrayLists that stay
 * index-aligned, so every add or remove touches all three. load reads lines of the form key=value
 * or key=value //comment from a StringReader and stores them through Set. save writes them back in
 * the same form to an .ini file under Application.dataPath. Lookups are linear scans, and a
 * repeated key overwrites the earlier value.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;

public class iniParser
{
  private ArrayList keys = new ArrayList();
  private ArrayList vals = new ArrayList();
  private ArrayList comments = new ArrayList();
 
 
  public iniParser()
  {
  }
 
  public iniParser(StringReader file)
  {
    load(file);
  }      
 
  public bool DoesExist(IniFiles file)  { return File.Exists(Application.dataPath + "/" + file + ".ini"); }
 
  /// <summary>
  /// An existing key keeps its comment, and a new key gets an empty one so the three lists stay the
  /// same length.
  /// </summary>
  public void Set(string key, string val)
  {
    for(int i=0; i<keys.Count; i++)
    {
      if((string)keys[i] == key)
      {
        vals[i] = val;
 
        return;
      }
    }
 
    keys.Add(key);
    vals.Add(val);
    comments.Add(string.Empty);
  }
 
  public void Set(string key, string val, string comment)
  {
    for(int i=0; i<keys.Count; i++)
    {
      if((string)keys[i] == key)
      {
        vals[i] = val;
        comments[i] = comment;
 
        return;
      }
    }
 
    keys.Add(key);
    vals.Add(val);
    comments.Add(comment);
  }        
 
  /// <summary>
  /// An unknown key gives an empty string rather than null.
  /// </summary>
  public string Get(string key)
  {
    for(int i=0; i<keys.Count; i++)
    {
      if(((string)keys[i]).Equals(key)) return vals[i].ToString();
    }
 
    return string.Empty;
  }        
 
  /// <summary>
  /// Returns the key, value and comment. For an unknown key the array still has three entries, all
  /// null.
  /// </summary>
  public string[] GetLine(string key)
  {
    string[] val = new string[3];
 
    for(int i=0; i<keys.Count; i++)
    {
      if(((string)keys[i]).Equals(key))
      {
        val[0] = keys[i].ToString();
        val[1] = vals[i].ToString();
        val[2] = comments[i].ToString();
 
        return val;
      }
    }

    return val;
  }
 
  public void Remove(string key)
  {
    for(int i=0; i<keys.Count; i++)
    {
      if((string)keys[i] == key) {
        keys.RemoveAt(i);
        vals.RemoveAt(i);
        comments.RemoveAt(i);
 
        return;
      }
    }
  }
 
  public void save(IniFiles file)
  {
    StreamWriter sw = new StreamWriter(Application.dataPath + "/" + file + ".ini");
 
    for(int i=0; i<keys.Count; i++)
    {
      // A pair with an empty comment is written without the // part, which load reads back as a
      // plain value.
      if((string)comments[i] == string.Empty) sw.WriteLine(keys[i] + "=" + vals[i]);
      else sw.WriteLine(keys[i] + "=" + vals[i] + " //" + comments[i]);
    }
 
    sw.Close();
  }
 
  public void load(StringReader sr)
  {
    // Loading discards every pair held before.
    keys = new ArrayList();
    vals = new ArrayList();
    comments = new ArrayList();
 
    string line = string.Empty;
    int a = 0;
    int b = 0;
 
    try
    {
      while((line = sr.ReadLine()) != null)
      {
        a = line.IndexOf("=");
        b = line.IndexOf("//");
 
        // a > 0 skips lines without = and lines that start with it, so load never stores an empty
        // key.
        if(a > 0)
        {
          if(b != -1)
          {
            // save writes "key=value //comment": the value ends before the space, the comment
            // starts after "//".
            Set(line.Substring(0, a), line.Substring(a+1, b-(a+1)).TrimEnd(), line.Substring(b+2));
          }
          else Set(line.Substring(0, a), line.Substring(a+1));
        }
      }
 
      sr.Close();
    }
    catch(IOException e)
    {
      Debug.LogWarning(e);
    }
  }
 
  public int Count()  { return keys.Count; }
}
