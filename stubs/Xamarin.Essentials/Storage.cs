// Stands in for Xamarin.Essentials FileSystem, Preferences and SecureStorage: the values are kept
// in JSON files in the app data folder, so a restart keeps them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Only AppDataDirectory is given; Essentials' FileSystem also has CacheDirectory and
    /// OpenAppPackageFileAsync.
    /// </summary>
    public static class FileSystem
    {
        /// <summary>
        /// $NORRORIO_DATA/files, else ~/.local/share/norrorio/files. Read on every call, so a test
        /// that sets NORRORIO_DATA gets its own folder.
        /// </summary>
        public static string AppDataDirectory
        {
            get
            {
                var root = Environment.GetEnvironmentVariable("NORRORIO_DATA");
                if (string.IsNullOrEmpty(root))
                    root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "norrorio");
                var dir = Path.Combine(root, "files");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
    }

    /// <summary>
    /// A string dictionary in one JSON file, read and written on every call.
    /// </summary>
    internal class StoreFile
    {
        private static readonly object Gate = new object();
        private readonly string FileName;

        public StoreFile(string fileName)
        {
            FileName = fileName;
        }

        private string FilePath => Path.Combine(FileSystem.AppDataDirectory, FileName);

        public T Use<T>(Func<Dictionary<string, string>, T> action, bool write)
        {
            lock (Gate)
            {
                var values = File.Exists(FilePath)
                    ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                    : new Dictionary<string, string>();
                var result = action(values);
                if (write)
                    File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
                return result;
            }
        }
    }

    /// <summary>
    /// Only string and bool values are kept, with no sharedName overloads and no Clear, unlike
    /// Essentials' Preferences.
    /// </summary>
    public static class Preferences
    {
        private static readonly StoreFile Store = new StoreFile("preferences.json");

        public static bool ContainsKey(string key) => Store.Use(v => v.ContainsKey(key), false);

        public static void Remove(string key) => Store.Use(v => v.Remove(key), true);

        public static string Get(string key, string defaultValue) => Store.Use(v => v.TryGetValue(key, out var value) ? value : defaultValue, false);

        public static void Set(string key, string value) => Store.Use(v => v[key] = value, true);

        public static bool Get(string key, bool defaultValue) => Get(key, defaultValue ? "true" : "false") == "true";

        public static void Set(string key, bool value) => Set(key, value ? "true" : "false");
    }

    /// <summary>
    /// There is no RemoveAll, unlike Essentials' SecureStorage.
    /// </summary>
    public static class SecureStorage
    {
        private static readonly StoreFile Store = new StoreFile("securestorage.json");

        public static Task<string> GetAsync(string key) => Task.FromResult(Store.Use(v => v.TryGetValue(key, out var value) ? value : null, false));

        public static Task SetAsync(string key, string value)
        {
            if (value == null)
                throw new ArgumentNullException(nameof(value));
            Store.Use(v => v[key] = value, true);
            return Task.CompletedTask;
        }

        public static bool Remove(string key) => Store.Use(v => v.Remove(key), true);
    }
}
