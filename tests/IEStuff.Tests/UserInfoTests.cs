/*
 * Runs Zebra.UserInfo against a freshly written sw.ini whose Data section says firstrun=yes, with
 * no licence file present. It then checks the shared singleton, the rewritten ini and lic.lic. The
 * singleton is process-wide, so values one test sets stay visible in later tests, and each test
 * asserts only what its own calls change.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BlackBox;
using Ini;
using Microsoft.Win32;
using Xunit;
using Zebra;

namespace IEStuff.Tests
{
    /// <summary>
    /// Zebra.UserInfo as Program calls it: sw.ini beside the test host, lic.lic in the current
    /// folder, the registry as the Windows host stand-in sets it up.
    /// </summary>
    public class UserInfoTests : IDisposable
    {
        private readonly string swIni = Path.Combine(Application.StartupPath, "sw.ini");
        private readonly string licence = Path.Combine(Environment.CurrentDirectory, "lic.lic");

        public UserInfoTests()
        {
            File.WriteAllText(swIni, "[Data]\nfirstrun=yes\nurlads=http://ads.example/dat.xml\nurlupdate=http://updates.example/update.xml\n");
            File.Delete(licence);
        }

        public void Dispose()
        {
            File.Delete(swIni);
            File.Delete(licence);
        }

        [Fact]
        public void FirstStartReadsTheSettingsAndWritesFirstRunBackAndTheLicenceRecord()
        {
            singleton g = singleton.GetCurrentSingleton;

            Assert.True(new UserInfo().LoadIniSettings());
            Assert.True(g.FirstRun);
            Assert.Equal("http://ads.example/dat.xml", g.AdsXml);
            // The first start turns firstrun to no in sw.ini, leaves urlupdate as it was, and
            // writes a licence file of one line.
            Assert.Equal("no", new IniFile(swIni).IniReadValue("Data", "firstrun"));
            Assert.Equal("http://updates.example/update.xml", new IniFile(swIni).IniReadValue("Data", "urlupdate"));
            Assert.Single(File.ReadAllLines(licence));

            // The second start reads firstrun=no, so FirstRun is now false.
            Assert.True(new UserInfo().LoadIniSettings());
            Assert.False(g.FirstRun);
        }

        [Fact]
        public void WithoutSwIniTheStartFailsAndLeavesTheSettings()
        {
            File.Delete(swIni);
            // A value set beforehand shows that a failed start returns before touching the
            // singleton or writing lic.lic.
            singleton.GetCurrentSingleton.AdsXml = "unchanged";

            Assert.False(new UserInfo().LoadIniSettings());
            Assert.Equal("unchanged", singleton.GetCurrentSingleton.AdsXml);
            Assert.False(File.Exists(licence));
        }

        [Fact]
        public void LicenceRecordHoldsOnlyForTheOneWrittenHere()
        {
            UserInfo info = new UserInfo();
            // No lic.lic exists yet, so the check fails.
            Assert.False(info.ReadLicenseFile(""));

            info.LoadIniSettings();
            Assert.True(info.ReadLicenseFile(singleton.GetCurrentSingleton.DiskSerial));

            // Dropping the first two characters of the record makes the same serial no longer
            // match.
            File.WriteAllText(licence, File.ReadAllText(licence).Substring(2));
            Assert.False(info.ReadLicenseFile(singleton.GetCurrentSingleton.DiskSerial));
        }

        [Fact]
        public void BrowsersOfTheStartMenuAreJoinedWithHashes()
        {
            // Names are joined with a # after each one, so a single browser gives Internet
            // Explorer# and splitting leaves a trailing empty entry; each name is the default
            // value of a subkey under StartMenuInternet.
            Assert.Equal("Internet Explorer#", UserInfo.FindAllBrowsers());

            const string plain = @"SOFTWARE\Clients\StartMenuInternet\Plain";
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(plain))
            { key.SetValue(null, "Plain Browser"); }
            try
            { Assert.Equal(new[] { "", "Internet Explorer", "Plain Browser" }, UserInfo.FindAllBrowsers().Split('#').OrderBy(name => name).ToArray()); }
            finally
            { Registry.LocalMachine.DeleteSubKeyTree(plain); }
        }

        [Fact]
        public void StreamLineIsReadBackAsWritten()
        {
            string file = Path.GetTempFileName();
            // SaveStream and ReadStream must round-trip the pipe-separated line unchanged.
            new UserInfo().SaveStream(file, "DiskSerial=1|FirstRun=no|");
            Assert.Equal("DiskSerial=1|FirstRun=no|", new UserInfo().ReadStream(file));
            File.Delete(file);
        }

        [Fact]
        public void ModifyValueNeedsAnExistingKeyAndWriteIniKeepsTheOthers()
        {
            File.WriteAllText(swIni, "; settings\n[Data]\nfirstrun=yes\nurlads=a\n\n[Other]\nkey=value\n");
            IniStructure ini = IniStructure.ReadIni(swIni);

            // ModifyValue changes only a key that already exists in an existing section; otherwise
            // it returns false and adds nothing, as the empty read of missing later shows.
            Assert.False(ini.ModifyValue("Data", "missing", "x"));
            Assert.False(ini.ModifyValue("Missing", "firstrun", "x"));
            Assert.True(ini.ModifyValue("Data", "firstrun", "no"));
            // WriteIni must keep the other key and the other section.
            Assert.True(IniStructure.WriteIni(ini, swIni, ""));

            IniFile file = new IniFile(swIni);
            Assert.Equal("no", file.IniReadValue("Data", "firstrun"));
            Assert.Equal("a", file.IniReadValue("Data", "urlads"));
            Assert.Equal("value", file.IniReadValue("Other", "key"));
            Assert.Equal("", file.IniReadValue("Data", "missing"));
            // A missing file reads as null rather than throwing.
            Assert.Null(IniStructure.ReadIni(swIni + ".missing"));
        }
    }
}
