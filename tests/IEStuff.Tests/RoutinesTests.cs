/*
 * Builds index.dat files with IndexDat.Write, feeds them to Routines, and after each read checks
 * its static lists: links, shortlinks, imagelinks and otherlinks. Those lists are static and
 * shared with every other test, so each test sets up its own starting state, with a first read or
 * with ClearLinks. The last test also touches the machine-wide registry, and puts back what it
 * finds.
 */
using System;
using System.IO;
using System.Linq;
using BlackBox.Data;
using Microsoft.Win32;
using Xunit;

namespace IEStuff.Tests
{
    /// <summary>
    /// The rules of BlackBox.Data.Routines that the form's pages rest on.
    /// </summary>
    public class RoutinesTests : IDisposable
    {
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "iestuff-" + Guid.NewGuid())).FullName;

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private string Index(string name, params string[] locations)
        {
            string path = Path.Combine(dir, name);
            IndexDat.Write(path, locations);
            return path;
        }

        [Fact]
        public void CacheIndexSortsEachURLIntoOneCategoryAndReplacesTheLastRead()
        {
            // Read first to show that a non-history read replaces the lists: old.example is gone
            // and the count is exactly 8.
            Routines.ReadIndexDat(Index("old.dat", "http://old.example/"), false);
            Routines.ReadIndexDat(Index("index.dat",
                "http://example.org", "http://example.org/dir/", "http://example.org/page.ASPX", "http://example.org/api/items",
                "http://example.org/img/photo.JPG?size=2", "http://example.org/favicon.ico",
                "http://example.org/app.js", "http://example.org/file.pdf?name=a.html"), false);

            // Each of the 8 URLs lands in one category. No extension, a trailing slash or .aspx
            // make a short link. Extensions are matched without regard to case and before the
            // query, so photo.JPG?size=2 is an image and file.pdf?name=a.html is other.
            Assert.Equal(8, Routines.links.Count);
            // Keys are compared with sorted sequences, so these lists enumerate in sorted order.
            Assert.Equal(new[] { "http://example.org", "http://example.org/api/items", "http://example.org/dir/", "http://example.org/page.ASPX" }.OrderBy(u => u), Routines.shortlinks.Keys);
            Assert.Equal(new[] { "http://example.org/favicon.ico", "http://example.org/img/photo.JPG?size=2" }.OrderBy(u => u), Routines.imagelinks.Keys);
            Assert.Equal(new[] { "http://example.org/app.js", "http://example.org/file.pdf?name=a.html" }.OrderBy(u => u), Routines.otherlinks.Keys);
        }

        [Fact]
        public void FileWithoutTheSignatureGivesNoLinks()
        {
            string path = Index("index.dat", "http://example.org/");
            byte[] data = File.ReadAllBytes(path);
            data[0] = (byte)'X';
            File.WriteAllBytes(path, data);

            // Changing the first byte breaks the signature, and the read must yield no links.
            Routines.ReadIndexDat(path, false);
            Assert.Empty(Routines.links);
        }

        [Fact]
        public void HistoryIndexesCutTheUserPrefixAndAddUp()
        {
            // History reads add to the lists rather than replace them, so this test starts from
            // ClearLinks.
            Routines.ClearLinks();
            Routines.ReadIndexDat(Index("week.dat", ":2010010120100108: user@http://a.example/", "Visited: user@http://b.example/x.gif"), true);
            Routines.ReadIndexDat(Index("today.dat", "Visited: user@http://a.example/", "Visited: user@http://c.example/mail@home.html"), true);

            Assert.Equal(new[] { "http://a.example/", "http://b.example/x.gif", "http://c.example/mail@home.html" }, Routines.links.Keys);
            Assert.Equal(new[] { "http://b.example/x.gif" }, Routines.imagelinks.Keys);
        }

        [Fact]
        public void CookiesIndexHoldsJustItsCookiesWithoutTheUser()
        {
            Routines.ReadIndexDat(Index("cache.dat", "http://cached.example/"), false);
            // The cookies read replaces the cache links just read, and Cookie:user@ is cut from
            // each entry.
            Routines.ReadCookiesIndexDat(Index("cookies.dat", "Cookie:user@example.org/", "Cookie:user@shop.example/cart"));

            Assert.Equal(new[] { "example.org/", "shop.example/cart" }, Routines.links.Keys);
        }

        [Fact]
        public void FileThatCannotBeDeletedIsMarkedForReboot()
        {
            const string SessionManager = @"SYSTEM\CurrentControlSet\Control\Session Manager";
            string folder = Directory.CreateDirectory(Path.Combine(dir, "locked")).FullName;

            Assert.Equal(2, Routines.DeleteCacheIndexDat(folder, false));

            // PendingFileRenameOperations holds source and target pairs that Windows applies at
            // boot, and an empty target means delete. So the last pair must be this folder in \??\
            // form followed by an empty string. Writing the value back without that pair restores
            // it; this needs write access to HKLM.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(SessionManager, true))
            {
                string[] pending = (string[])key.GetValue("PendingFileRenameOperations");
                // Mono's registry reads an empty string of a string array back as null.
                Assert.Equal(new[] { @"\??\" + folder, "" }, pending.Skip(pending.Length - 2).Select(entry => entry ?? ""));
                key.SetValue("PendingFileRenameOperations", pending.Take(pending.Length - 2).ToArray(), RegistryValueKind.MultiString);
            }
        }
    }
}
