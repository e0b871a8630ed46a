using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

/**
 * a file under Application.persistentDataPath holding the game's objects by key
 */
public class SaveData {

    string fileName;
    Dictionary<string, object> values = new Dictionary<string, object> ();
    static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

    public SaveData (string fileName) {
        this.fileName = fileName;
    }

    string path { get { return Path.Combine (Application.persistentDataPath, fileName); } }

    //the live object under key, read from the file on first use, else a new one
    public T GetValue<T> (string key) where T : new() {
        if (!values.ContainsKey (key)) {
            Dictionary<string, JsonElement> saved = File.Exists (path) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>> (File.ReadAllText (path)) : new Dictionary<string, JsonElement> ();
            values[key] = saved.ContainsKey (key) ? saved[key].Deserialize<T> (options) : new T ();
        }
        return (T)values[key];
    }

    //writes all that it holds
    public void Save () {
        Directory.CreateDirectory (Application.persistentDataPath);
        File.WriteAllText (path, JsonSerializer.Serialize (values, options));
    }
}
