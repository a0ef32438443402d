// Stand-in for Xamarin.Essentials' Preferences: values kept as lines of a file in the app-data
// folder, as the phone keeps them in the app's settings. Only the overloads the app calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        static string FilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "FenleTra", "preferences.txt");

        static Dictionary<string, string> Read() =>
            File.Exists(FilePath)
                ? File.ReadAllLines(FilePath).Select(l => l.Split(new[] { '\t' }, 2)).ToDictionary(p => p[0], p => p[1])
                : new Dictionary<string, string>();

        static string Find(string key) => Read().TryGetValue(key, out var value) ? value : null;

        static void Write(string key, string value)
        {
            var values = Read();
            values[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            // Entries are stored as tab-separated lines, so a key holding a tab or line break
            // reads back wrongly, whereas the platform store keeps any key intact.
            File.WriteAllLines(FilePath, values.Select(p => p.Key + "\t" + p.Value));
        }

        public static int Get(string key, int defaultValue) =>
            Find(key) is string value ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue;

        public static DateTime Get(string key, DateTime defaultValue) =>
            Find(key) is string value ? DateTime.FromBinary(long.Parse(value, CultureInfo.InvariantCulture)) : defaultValue;

        public static bool Get(string key, bool defaultValue) =>
            Find(key) is string value ? bool.Parse(value) : defaultValue;

        public static void Set(string key, bool value) => Write(key, value.ToString());

        public static void Set(string key, int value) => Write(key, value.ToString(CultureInfo.InvariantCulture));
    }
}
