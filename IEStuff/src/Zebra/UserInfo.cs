namespace Zebra
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Management;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Security.Cryptography;
    using System.Security.Principal;
    using System.Text;
    using System.Windows.Forms;
    using BlackBox;
    using Microsoft.Win32;

    public class UserInfo
    {
        public UserInfo()
        {
        }

        public bool LoadIniSettings()
        {
            singleton single = singleton.GetCurrentSingleton;
            string sIniFile = Application.StartupPath + "\\sw.ini";
            if (!File.Exists(sIniFile))
            {
              
                return false;
            }

            // These defaults apply only when sw.ini exists; a missing file returns false above and
            // leaves the singleton untouched.
            single.FirstRun = true;

            single.UrlUpdate = "http://updates.example/down/update.xml";
            single.AdsXml = "http://updates.example/down/dat.xml";

            try
            {
                Ini.IniFile iniDataFile = new Ini.IniFile(sIniFile);

                if (iniDataFile != null)
                {
                    string firstrun = iniDataFile.IniReadValue("Data", "firstrun");
                
                    // Only the exact value "no" marks the first run as done. Any other value, or a
                    // missing key, counts as a first run.
                    if (firstrun == "no")
                    {
                        single.FirstRun = false;
                    }
                    else
                    {
                        single.FirstRun = true;
                    }

                    string urlads = iniDataFile.IniReadValue("Data", "urlads");

                    // Values are checked for null only, so whatever the ini returns replaces the
                    // built-in address.
                    if (urlads != null)
                        single.AdsXml = urlads;

                    string urlupdate = iniDataFile.IniReadValue("Data", "urlupdate");
                   
                    if (urlupdate != null)
                        single.UrlUpdate = urlupdate; 
                }
            }
            catch
            {
                // On a read failure only the ads address is reset. FirstRun and UrlUpdate keep
                // whatever was set before the exception.
                single.AdsXml = "http://updates.example/down/dat.xml";
                return false;
            }
          
            // Writes firstrun=no back to sw.ini, so the next start reads it as not being the first
            // run.
            if (single.FirstRun)
            {

                try
                {
                        
                        
                        // inis is a static field shared by every instance, and the button handler
                        // also writes it back to disk.
                        inis = IniStructure.ReadIni(sIniFile);
                        if (inis != null)
                        {
                            if (File.Exists(sIniFile))
                            {
                                if (!inis.ModifyValue("Data", "firstrun", "no"))
                                {
                                    MessageBox.Show("ModifyValue returned false", "error");
                                }

                                if (!IniStructure.WriteIni(inis, sIniFile, ""))
                                {
                                    MessageBox.Show("Something went wrong", "error");
                                }
                            }
                        }
                   
                }
                catch
                {
                }
            }
           
            // FirstRun() runs whatever the flag is, so lic.lic is rewritten on every successful
            // load.
            FirstRun();

            return true;

        }

       private void btnUpdateDataSource_Click(object sender, EventArgs e)
        {

            string category = "DataOptions";
            string sValue = "SB_demo";

            if (File.Exists(sIniFile))
            {
                if (!inis.ModifyValue(category, "Source", sValue))
                {
                    MessageBox.Show("ModifyValue returned false", "error");
                }

                if (!IniStructure.WriteIni(inis, sIniFile, ""))
                {
                    MessageBox.Show("Something went wrong", "error");
                }
            }
        }

        private void FirstRun()
        {
            string filepath = Environment.CurrentDirectory;
            // The path is built from the current directory, not StartupPath, so lic.lic follows
            // the working directory of the process.
            filepath += "\\lic.lic";
            singleton g = singleton.GetCurrentSingleton;

            g.DiskSerial = HDDSerial.GetSerial(g.AppID);

            ReadLicenseFile(HDDSerial.GetSerial(g.AppID));

            string strBIOSName = string.Empty;
            string strManufacturer = string.Empty;

            try
            {
                ObjectQuery bios = new ObjectQuery("select * from Win32_BIOS");
                ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher(bios);
                ManagementObjectCollection processCollection = managementObjectSearcher.Get();

                // Only the first BIOS instance is used, because the loop breaks after one pass.
                foreach (ManagementObject obj in processCollection)
                {

                    strBIOSName = Convert.ToString(obj.GetPropertyValue("Name"));
                    strManufacturer = Convert.ToString(obj.GetPropertyValue("Manufacturer"));

                    break;
                }
            }
            catch
            {
                // A WMI failure leaves both fields empty in the licence record rather than
                // stopping the write.
                strBIOSName = string.Empty;
                strManufacturer = string.Empty;
            }

            g.DateInstalled = DateTime.Now;
   
            g.UrlAds = "http://updates.example/down/dat.xml" ;
            g.UrlUpdate = "http://updates.example/down/update.xml" ;
            g.UrlPostClicks = "http://updates.example/clicks.aspx" ;
            {
                try
                {
                    g.WindowsIdentity = WindowsIdentity.GetCurrent().Name.ToString();

                    Dns.GetHostName();
                    IPAddress[] addrs = Dns.GetHostByName(Dns.GetHostName()).AddressList;
                    // Each pass overwrites IPAddress, so only the last address in the list is
                    // kept. The format uses argument 1, the address, and ignores the index.
                    for (int i = 0; i < addrs.Length; i++)
                    {
                        g.IPAddress = string.Format("{1}", i, addrs[i]);
                    }
                }
                catch { }

                StringBuilder bufferLines = new StringBuilder();

                Process curProc = System.Diagnostics.Process.GetCurrentProcess();

                string sIniFile = System.Windows.Forms.Application.StartupPath + "\\sw.ini";
                Ini.IniFile iniDataFile = new Ini.IniFile(sIniFile);
                    
                // inis starts as a new IniStructure, so this is false only if ReadIni replaced it
                // with null.
                if (inis != null)
                {
                    // DiskSerial must stay the first field, because ReadLicenseFile compares only
                    // parts[0] against "DiskSerial=<serial>". Every field ends with '|', so the
                    // decrypted text also ends with one.
                    bufferLines.Append(string.Format("DiskSerial={0}|", g.DiskSerial));
                    bufferLines.Append(string.Format("FirstRun={0}|", "no"));
                    bufferLines.Append(string.Format("AppName={0}|", g.AppName));
                    bufferLines.Append(string.Format("AppVersion={0}|", System.Windows.Forms.Application.ProductVersion));
                    bufferLines.Append(string.Format("DateInstalled={0}|", g.DateInstalled.ToShortDateString()));
                    bufferLines.Append(string.Format("WindowsIdentity={0}|", g.WindowsIdentity));
                    bufferLines.Append(string.Format("IPAddress={0}|", g.IPAddress));
                    bufferLines.Append(string.Format("BIOSName={0}|", strBIOSName));
                    bufferLines.Append(string.Format("Manufacturer={0}|", strManufacturer));
                    bufferLines.Append(string.Format("DefaultBrowser={0}|", Path.GetFileNameWithoutExtension(getDefaultBrowser())));
                    bufferLines.Append(string.Format("Browsers={0}|", FindAllBrowsers()));
                    bufferLines.Append(string.Format("CurrentDateTime={0}|", DateTime.Now.ToString()));
                    bufferLines.Append(string.Format("ProcStartTime={0}|", curProc.StartTime.ToString()));
                    bufferLines.Append(string.Format("BuildTime={0}|", Properties.Settings.Default.strBuildTime));
                    bufferLines.Append(string.Format("OS={0}|", System.Environment.OSVersion.VersionString));
                    bufferLines.Append(string.Format("Language={0}|", System.Windows.Forms.Application.CurrentCulture.ToString()));
                    bufferLines.Append(string.Format("ProgramUptime={0}|", curProc.TotalProcessorTime.ToString()));
                    bufferLines.Append(string.Format("CLRVersion={0}|", Environment.Version.ToString()));
                    bufferLines.Append(string.Format("UrlAds={0}|", g.UrlAds.ToString()));
                    bufferLines.Append(string.Format("UrlUpdate={0}|", g.UrlUpdate.ToString()));
                    bufferLines.Append(string.Format("UrlPostClicks={0}|", g.UrlPostClicks.ToString()));

                    // The encrypted text is written as one line and read back with ReadLine, so it
                    // must not contain a line break.
                    string x = DataProtection.DataProtectionForRDPWrapper.Encrypt(bufferLines.ToString());

                    SaveStream(filepath, x);
                }
            }
        }

        public static void DisplayInstalledApplications()
        {

            StringBuilder sb = new StringBuilder();

            string registry_key = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(registry_key))
            {
                string[] subkey_names = key.GetSubKeyNames();
                // Uninstall entries without a DisplayName are dropped.
                var applications = subkey_names.Select(a => { using (RegistryKey r = key.OpenSubKey(a)) { return new { Application = r.GetValue("DisplayName") }; } }).ToList().FindAll(c => c.Application != null);

                applications.ForEach(c => { sb.AppendLine(string.Format("AppName: {0}", c.Application.ToString())); });
            }
        }

        /// <summary>
        /// The comparison uses the serial recomputed here, not sSerialNumber.
        /// </summary>
        public bool ReadLicenseFile(string sSerialNumber)
        {

            singleton g = singleton.GetCurrentSingleton;
            g.DiskSerial = HDDSerial.GetSerial(g.AppID);
            try
            {
                string filepath = Environment.CurrentDirectory;
                filepath += "\\lic.lic";
                string data = string.Empty;
                // ReadStream catches its own I/O errors, so a missing or unreadable file does not
                // throw here.
                data = ReadStream(filepath);

                string z = DataProtection.DataProtectionForRDPWrapper.Decrypt(data);
                string[] parts = z.Split('|');

                string x = string.Format("DiskSerial={0}", g.DiskSerial);
                if (parts[0] == x)
                {
                    return true;
                }
            }
            catch (NullReferenceException ex)
            {
                return false;
            }
            return false;
        }

        public void SaveStream(string file, string data)
        {
            try
            {
                // This overwrites any existing file. Errors are written to the console and not
                // returned, so callers cannot tell whether the save succeeded.
                StreamWriter sw = new StreamWriter(file);
                sw.WriteLine(data);
                sw.Close();
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Exception: " + e.Message);
            }
            finally
            {
                System.Console.WriteLine("Executing finally block.");
            }
        }

        public string ReadStream(string file)
        {
            string data = string.Empty;
            try
            {
                StreamReader sr = new StreamReader(file);
                // Only the first line is read, which matches the single line SaveStream writes.
                data = sr.ReadLine();

                sr.Close();
                System.Console.ReadLine();
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Exception: " + e.Message);
            }
            finally
            {
                System.Console.WriteLine("Executing finally block.");
            }
            return data;
        }

        // Get default browser
        private string getDefaultBrowser()
        {
            string browser = string.Empty;

            RegistryKey key = null;
            try
            {
                // This reads the HTTP open command from HKEY_CLASSES_ROOT. A missing key throws
                // out of this method, because there is no catch here.
                key = Registry.ClassesRoot.OpenSubKey(@"HTTP\shell\open\command", false);
                //trim off quotes
                browser = key.GetValue(null).ToString().ToLower().Replace("\"", "");
                // Cuts everything after the last ".exe". For example, c:\b\x.exe -osint -url %1
                // becomes c:\b\x.exe, after the quotes are removed.
                if (!browser.EndsWith("exe"))
                {
                    //get rid of everything after the ".exe"
                    browser = browser.Substring(0, browser.LastIndexOf(".exe") + 4);
                }
            }
            finally
            {
                if (key != null)
                    key.Close();
            }

            return browser;

        }

        public static string FindAllBrowsers()
        {


            StringBuilder sb = new StringBuilder();
            List<Browser> browsers = new List<Browser>();

            // The 32-bit view under WOW6432Node is tried first. The native key is used only when
            // it is absent.
            RegistryKey startMenuWebClients = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WOW6432Node\Clients\StartMenuInternet");
            if (startMenuWebClients == null)
                startMenuWebClients = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Clients\StartMenuInternet");

            string[] browserNames = startMenuWebClients.GetSubKeyNames();
            for (int i = 0; i < browserNames.Length; i++)
            {
                Browser browser = new Browser();
                RegistryKey browserKey = startMenuWebClients.OpenSubKey(browserNames[i]);
                // The display name comes from each client key's default value, and the command and
                // icon come from its subkeys.
                browser.Name = (string)browserKey.GetValue(null);
                // A client without the command or icon subkey keeps a null path.
                RegistryKey browserKeyPath = browserKey.OpenSubKey(@"shell\open\command");
                browser.Path = (string)browserKeyPath?.GetValue(null);
                RegistryKey browserIconPath = browserKey.OpenSubKey(@"DefaultIcon");
                browser.IconPath = (string)browserIconPath?.GetValue(null);
                browserKeyPath?.Close();
                browserIconPath?.Close();
                browserKey.Close();
                browsers.Add(browser);
                // Names are joined with '#', leaving a trailing '#'. For example, two browsers
                // give "A#B#".
                sb.Append(System.IO.Path.GetFileNameWithoutExtension(browser.Name.ToString()) + "#");
            }
            startMenuWebClients.Close();
            return sb.ToString();
        }

        public bool isConnectionAvailable()
        {
            try
            {
                var p = new System.Net.NetworkInformation.Ping();
                string[] addr = { "www.bing.com", "dreamincode.net" };

                int count = 0;
                PingReply reply;
                int i = 0;
                while (i < addr.Length)
                {
                    
                    // Each host gets a 1 s timeout; a slower reply counts as a failure.
                    reply = p.Send(addr[i], 1000);

                    if (reply.Status != IPStatus.Success)
                            count++;             

                    i++;
                }

                // Returns false only when every host failed. One successful reply is enough for
                // true.
                if (count == addr.Length)
                    return false;
                else
                    return true;
            }
            catch (Exception e)
            {
                // Any ping exception, such as a name that will not resolve, is reported as no
                // connection.
                return false;
            }
        }

        private static IniStructure inis = new IniStructure();
        private static string sIniFile = "";
        private static string sCategory = "";
        private static string sKeyName = "";
        private static string sValue = "";
    }

   
}
