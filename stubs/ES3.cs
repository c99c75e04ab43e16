// Stand-in for Easy Save 3 (ES3), a paid asset: a small file-backed key-value store with the forms
// the scripts call, for int, float, int[], Vector3 and Vector3[]. Each Save rewrites the file, so a
// value survives the program's restart. The file is ES3.path: the environment variable ES3_FILE,
// or SaveFile.es3 in the working folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class ES3
{
    public static string path = Environment.GetEnvironmentVariable("ES3_FILE") ?? "SaveFile.es3";
    static readonly CultureInfo inv = CultureInfo.InvariantCulture;

    static Dictionary<string, string> Read() =>
        File.Exists(path) ? File.ReadAllLines(path).Where(l => l.Contains('\t')).ToDictionary(l => l.Split('\t')[0], l => l.Split('\t')[1]) : new Dictionary<string, string>();

    public static void Save<T>(string key, T value)
    {
        var all = Read();
        all[key] = Write(value);
        File.WriteAllLines(path, all.Select(p => p.Key + "\t" + p.Value));
    }

    public static T Load<T>(string key)
    {
        if (!Read().TryGetValue(key, out var s)) throw new KeyNotFoundException("Key \"" + key + "\" was not found in " + path);
        return (T)Parse(typeof(T), s);
    }

    public static T Load<T>(string key, T defaultValue) => Read().TryGetValue(key, out var s) ? (T)Parse(typeof(T), s) : defaultValue;

    static string Write(object v) => v switch
    {
        int i => i.ToString(inv),
        float f => f.ToString("R", inv),
        int[] a => string.Join(",", a.Select(i => i.ToString(inv))),
        Vector3 p => string.Join(",", new[] { p.x, p.y, p.z }.Select(f => f.ToString("R", inv))),
        Vector3[] a => string.Join(";", a.Select(p => Write(p))),
        _ => throw new NotSupportedException(v?.GetType().Name),
    };

    static object Parse(Type t, string s)
    {
        if (t == typeof(int)) return int.Parse(s, inv);
        if (t == typeof(float)) return float.Parse(s, inv);
        if (t == typeof(int[])) return s.Length == 0 ? new int[0] : s.Split(',').Select(x => int.Parse(x, inv)).ToArray();
        if (t == typeof(Vector3)) { var f = s.Split(',').Select(x => float.Parse(x, inv)).ToArray(); return new Vector3(f[0], f[1], f[2]); }
        if (t == typeof(Vector3[])) return s.Length == 0 ? new Vector3[0] : s.Split(';').Select(x => (Vector3)Parse(typeof(Vector3), x)).ToArray();
        throw new NotSupportedException(t.Name);
    }
}
