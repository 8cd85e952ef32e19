using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;

namespace BlackBox.Data
{
    /// <summary>
    /// Reads Internet Explorer's index.dat files (MSIE cache file, version 5.2) into sorted link
    /// lists and holds the list and file routines that every page of IERecordsForm shares.
    /// </summary>
    public static class Routines
    {
        public static SortedList<string, string> links = new SortedList<string, string>();
        public static SortedList<string, string> shortlinks = new SortedList<string, string>();
        public static SortedList<string, string> imagelinks = new SortedList<string, string>();
        public static SortedList<string, string> otherlinks = new SortedList<string, string>();

        private const string SIGNATURE = "Client UrlCache MMF Ver 5.2";
        private const int FIRST_RECORD = 0x4000;
        private const int BLOCK = 0x80;
        private const int LOCATION_OFFSET = 0x34;

        private static readonly string[] ImageExtensions = { ".gif", ".jpg", ".jpeg", ".png", ".bmp", ".ico" };
        private static readonly string[] LinkExtensions = { "", ".htm", ".html", ".asp", ".aspx", ".php", ".jsp" };

        /// <summary>
        /// Empties the four link lists; a history scan starts with it, as its files are read one
        /// after the other into the same lists.
        /// </summary>
        public static void ClearLinks()
        {
            links.Clear();
            shortlinks.Clear();
            imagelinks.Clear();
            otherlinks.Clear();
        }

        /// <summary>
        /// A cache index replaces the lists; a history index adds to them, its locations read
        /// "Visited: user@http://..." and keep what follows the first '@'.
        /// </summary>
        public static void ReadIndexDat(string file, bool history)
        {
            if (!history)
            { ClearLinks(); }

            foreach (string location in ReadLocations(file))
            {
                string url = location;
                if (history)
                { url = url.Substring(url.IndexOf('@') + 1); }

                links[url] = url;
                string ext = Extension(url);
                if (Array.IndexOf(ImageExtensions, ext) >= 0)
                { imagelinks[url] = url; }
                else if (ext == "/" || Array.IndexOf(LinkExtensions, ext) >= 0)
                { shortlinks[url] = url; }
                else
                { otherlinks[url] = url; }
            }
        }

        /// <summary>
        /// The cookies index.dat: "Cookie:user@example.org/" is listed as "example.org/".
        /// </summary>
        public static void ReadCookiesIndexDat(string file)
        {
            ClearLinks();
            foreach (string location in ReadLocations(file))
            {
                string cookie = location.Substring(location.IndexOf('@') + 1);
                links[cookie] = cookie;
            }
        }

        /// <summary>
        /// The extension of the URL's path, without its query, in lower case: "/" for a path that
        /// ends in '/', "" for a path without one.
        /// </summary>
        private static string Extension(string url)
        {
            string path = url.Split('?')[0];
            int scheme = path.IndexOf("://");
            int slash = path.IndexOf('/', scheme < 0 ? 0 : scheme + 3);
            path = slash < 0 ? "" : path.Substring(slash);
            if (path.EndsWith("/"))
            { return "/"; }

            string name = path.Substring(path.LastIndexOf('/') + 1);
            int dot = name.LastIndexOf('.');
            return dot < 0 ? "" : name.Substring(dot).ToLowerInvariant();
        }

        /// <summary>
        /// The locations of every URL record; none where the file lacks the signature.
        /// </summary>
        private static List<string> ReadLocations(string file)
        {
            List<string> locations = new List<string>();
            byte[] data;
            // Windows keeps the live index files open, so they are read shared with their writers.
            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            {
                data = new byte[fs.Length];
                int read = 0, n;
                while (read < data.Length && (n = fs.Read(data, read, data.Length - read)) > 0)
                { read += n; }
            }

            if (data.Length <= SIGNATURE.Length || Encoding.ASCII.GetString(data, 0, SIGNATURE.Length + 1) != SIGNATURE + "\0")
            { return locations; }

            int pos = FIRST_RECORD;
            while (pos + 8 <= data.Length)
            {
                string sig = Encoding.ASCII.GetString(data, pos, 4);
                int blocks = BitConverter.ToInt32(data, pos + 4);
                if (sig == "URL " && pos + LOCATION_OFFSET + 4 <= data.Length)
                {
                    int start = pos + BitConverter.ToInt32(data, pos + LOCATION_OFFSET);
                    int end = start;
                    while (end < data.Length && data[end] != 0)
                    { end++; }
                    if (start > pos && start < data.Length)
                    { locations.Add(Encoding.ASCII.GetString(data, start, end - start)); }
                }

                if ((sig == "URL " || sig == "HASH" || sig == "LEAK" || sig == "REDR") && blocks > 0)
                { pos += blocks * BLOCK; }
                else
                { pos += BLOCK; }
            }
            return locations;
        }

        /// <summary>
        /// 1: the file is deleted at once; 2: it could not be, and is marked to be deleted on the
        /// next reboot.
        /// </summary>
        public static int DeleteCacheIndexDat(string file, bool output)
        {
            int result = 1;
            try
            { File.Delete(file); }
            catch
            {
                MarkFileToDeleteOnReboot(file);
                result = 2;
            }

            if (output)
            { MessageBox.Show(result == 1 ? "file deleted" : "file marked to be deleted on next reboot", "Delete " + Path.GetFileName(file), MessageBoxButtons.OK, MessageBoxIcon.Asterisk); }
            return result;
        }

        /// <summary>
        /// What MoveFileEx with MOVEFILE_DELAY_UNTIL_REBOOT records: the pair "\??\path" and ""
        /// appended to PendingFileRenameOperations. A failure to write is ignored.
        /// </summary>
        public static void MarkFileToDeleteOnReboot(string file)
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Control\Session Manager"))
                {
                    List<string> pending = new List<string>(key.GetValue("PendingFileRenameOperations") as string[] ?? new string[0]);
                    pending.Add(@"\??\" + Path.GetFullPath(file));
                    pending.Add("");
                    key.SetValue("PendingFileRenameOperations", pending.ToArray(), RegistryValueKind.MultiString);
                }
            }
            catch
            { }
        }

        public static void SetListViewChecks(ListView list, bool check)
        {
            foreach (ListViewItem item in list.Items)
            { item.Checked = check; }
        }

        /// <summary>
        /// Appends the text of the given column of each checked row to the personal URL list, in
        /// urls.txt and in myList.
        /// </summary>
        public static void StoreListViewToMyURLList(ListView source, ListView myList, int column)
        {
            string myURLList = Path.GetDirectoryName(Application.StartupPath) + @"\urls.txt";
            using (StreamWriter writer = new StreamWriter(myURLList, true, Encoding.Default))
            {
                foreach (ListViewItem item in source.Items)
                {
                    if (item.Checked)
                    {
                        string url = item.SubItems[column].Text.Trim();
                        writer.WriteLine(url);

                        ListViewItem li = new ListViewItem((myList.Items.Count + 1).ToString(), 0);
                        li.SubItems.Add(url);
                        myList.Items.Add(li);
                    }
                }
            }
        }
    }
}
