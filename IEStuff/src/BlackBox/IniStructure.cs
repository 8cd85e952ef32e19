using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Text;

namespace BlackBox
{
    /// <summary>
    /// An ini file's categories and their keys, in file order: "[Category]", "key=value" and ";"
    /// comments. Names are compared without regard to case, as Windows does.
    /// </summary>
    public class IniStructure
    {
        private readonly OrderedDictionary categories = new OrderedDictionary(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The structure of the file, or null where it cannot be read.
        /// </summary>
        public static IniStructure ReadIni(string path)
        {
            IniStructure ini = new IniStructure();
            OrderedDictionary keys = null;
            string[] lines;
            try
            { lines = File.ReadAllLines(path, Encoding.Default); }
            catch
            { return null; }

            foreach (string raw in lines)
            {
                string line = raw.Trim();
                int eq = line.IndexOf('=');
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    string name = line.Substring(1, line.Length - 2).Trim();
                    keys = (OrderedDictionary)ini.categories[name];
                    if (keys == null)
                    {
                        keys = new OrderedDictionary(StringComparer.OrdinalIgnoreCase);
                        ini.categories[name] = keys;
                    }
                }
                else if (keys != null && !line.StartsWith(";") && eq > 0)
                { keys[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim(); }
            }
            return ini;
        }

        /// <summary>
        /// The key's value, or null where the category or the key is missing.
        /// </summary>
        public string GetValue(string category, string key)
        {
            OrderedDictionary keys = (OrderedDictionary)categories[category];
            return keys == null ? null : (string)keys[key];
        }

        /// <summary>
        /// Sets an existing key; false where the category or the key is missing.
        /// </summary>
        public bool ModifyValue(string category, string key, string value)
        {
            OrderedDictionary keys = (OrderedDictionary)categories[category];
            if (keys == null || !keys.Contains(key))
            { return false; }

            keys[key] = value;
            return true;
        }

        /// <summary>
        /// Writes the structure in ini form, the comment as a leading ";" line; false where the
        /// file cannot be written.
        /// </summary>
        public static bool WriteIni(IniStructure ini, string path, string comment)
        {
            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(comment))
            { sb.AppendLine(";" + comment); }

            foreach (DictionaryEntry category in ini.categories)
            {
                sb.AppendLine("[" + category.Key + "]");
                foreach (DictionaryEntry key in (OrderedDictionary)category.Value)
                { sb.AppendLine(key.Key + "=" + key.Value); }
                sb.AppendLine();
            }

            try
            {
                File.WriteAllText(path, sb.ToString(), Encoding.Default);
                return true;
            }
            catch
            { return false; }
        }
    }
}
