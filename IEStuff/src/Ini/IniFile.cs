using BlackBox;

namespace Ini
{
    /// <summary>
    /// Reads values from an ini file, as Windows' GetPrivateProfileString does with an empty
    /// default.
    /// </summary>
    public class IniFile
    {
        private readonly string path;

        public IniFile(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// The value, or "" where the file, the section or the key is missing.
        /// </summary>
        public string IniReadValue(string section, string key)
        {
            IniStructure ini = IniStructure.ReadIni(path);
            return (ini == null ? null : ini.GetValue(section, key)) ?? "";
        }
    }
}
