/*
 * Drives IERecordsForm as a user would, but without one. Open seeds the typed-URL registry key,
 * shows the form, then uses reflection to point its private folder and index-file fields into a
 * fresh temp folder. Each test then writes fixture files, fakes clicks through Click, and reads
 * back list rows, label texts, the registry and the disk. ClickThroughMessages lets a click that
 * opens message boxes return, by closing those boxes from a timer. The registry key and urls.txt
 * sit outside the per-test folder, so they are cleared around every test.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

// The form's static lists, the registry and the files beside the test host are shared.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IEStuff.Tests
{
    /// <summary>
    /// Each job of IERecordsForm, pressed through its own controls on folders that the test makes.
    /// </summary>
    public class FormTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own GUID-named folder,
        /// which Dispose removes with all its contents.
        /// </summary>
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "iestuff-" + Guid.NewGuid())).FullName;
        /// <summary>
        /// The personal list file: the form loads it into listViewMyListURL and rewrites it on
        /// Store and on deleting from the personal list. It sits in the parent of the start-up
        /// folder and is shared by all tests.
        /// </summary>
        private readonly string myURLList = Path.Combine(Path.GetDirectoryName(Application.StartupPath), "urls.txt");
        private IERecordsForm form;

        public FormTests()
        {
            // Cleared before each test so a file left by an aborted run cannot seed the personal
            // list; File.Delete does nothing when the file is absent.
            File.Delete(myURLList);
        }

        public void Dispose()
        {
            // Null only when a test fails before Open has built the form.
            if (form != null)
            { form.Dispose(); }
            Directory.Delete(dir, true);
            File.Delete(myURLList);
        }

        /// <summary>
        /// Puts the typed URLs into the registry, opens the form as Program does and points its
        /// folders at the test's own.
        /// </summary>
        private void Open(params string[] typedURLs)
        {
            // All values are removed before writing, so the key holds exactly the given URLs,
            // named url1, url2 and so on in order; Open("a", "b") leaves url1=a and url2=b.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(IERecordsForm.REG_URL))
            {
                foreach (string name in key.GetValueNames())
                { key.DeleteValue(name); }
                for (int i = 0; i < typedURLs.Length; i++)
                { key.SetValue("url" + (i + 1), typedURLs[i]); }
            }

            // The registry must be filled before this point, because the assertions right after
            // Open find the typed URLs already listed. The folder fields are redirected only after
            // Show, and the tests touch those folders only later, through clicks and tab changes.
            form = new IERecordsForm();
            form.Show();
            // Each name must match a private instance field of IERecordsForm; a renamed field
            // makes GetField return null and Set throw.
            foreach (string folder in new[] { "TempDir", "CacheDir", "HistDir", "CookiesDir", "RecentDir" })
            { Set(folder, InDir(folder)); }
            Set("CacheIndexDat", InDir("CacheDir", "index.dat"));
            // The form writes copies of the index files to these paths when it reads them, which
            // is why the closing test counts two files in TempDir.
            Set("CacheIndexDatCopy", InDir("TempDir", "cacheindex.dat"));
            Set("CookieIndexDat", InDir("CookiesDir", "index.dat"));
            Set("CookieIndexDatCopy", InDir("TempDir", "cookieindex.dat"));
        }

        /// <summary>
        /// A path in the test's folder; its folder is made.
        /// </summary>
        private string InDir(string folder, params string[] names)
        {
            // InDir("CacheDir", "AB12CD34", "page[1].htm") returns
            // dir\CacheDir\AB12CD34\page[1].htm and creates its AB12CD34 folder; with no names,
            // InDir("RecentDir") creates and returns that folder itself.
            string path = Path.Combine(new[] { dir, folder }.Concat(names).ToArray());
            Directory.CreateDirectory(names.Length == 0 ? path : Path.GetDirectoryName(path));
            return path;
        }

        private void Set(string field, string value)
        {
            typeof(IERecordsForm).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, value);
        }

        private T Find<T>(string name) where T : Control
        {
            // Searches nested controls too, since most sit inside tab pages; a missing name throws
            // on [0] and a wrong type throws on the cast.
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// A click as the control takes it: a check box or radio button changes its state first.
        /// </summary>
        private void Click(string name)
        {
            // OnClick is protected, so reflection reaches it, and MethodInfo.Invoke calls the most
            // derived override, which is where CheckBox and RadioButton change Checked before
            // raising Click.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find<Control>(name), new object[] { EventArgs.Empty });
        }

        private string Text(string name)
        {
            return Find<Control>(name).Text;
        }

        private string[] Rows(string list, int column)
        {
            // In these lists column 0 holds the row number ("1", "2", "3" in the personal list)
            // and column 1 the URL or file name; SubItems[0] is the item's own text.
            return Find<ListView>(list).Items.Cast<ListViewItem>().Select(item => item.SubItems[column].Text).ToArray();
        }

        private void Check(string list, params int[] rows)
        {
            // Sets every row, so rows not listed are unchecked and earlier checks never carry
            // over: on three rows, Check(list, 0, 2) checks the first and third rows and clears
            // the second.
            foreach (ListViewItem item in Find<ListView>(list).Items)
            { item.Checked = rows.Contains(item.Index); }
        }

        /// <summary>
        /// Clicks and returns the captions of the message boxes that the click opens, closing each.
        /// </summary>
        private string[] ClickThroughMessages(string name)
        {
            var captions = new System.Collections.Generic.List<string>();
            // A Windows Forms timer ticks on the UI thread and keeps ticking while the click's
            // message box runs its modal loop. Each tick takes every open form other than the one
            // under test for a message box, records its caption and closes it, so Click can
            // return. Leaving the using block stops the timer.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    // ToArray takes a snapshot so closing forms cannot change the collection under
                    // the loop.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
                    {
                        captions.Add(box.Text);
                        box.Close();
                    }
                };
                timer.Start();
                Click(name);
            }
            return captions.ToArray();
        }

        private string[] TypedURLs()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(IERecordsForm.REG_URL))
            { return key.GetValueNames().Select(name => name + "=" + key.GetValue(name)).ToArray(); }
        }

        [Fact]
        public void OpensWithSixPagesAndTheTypedURLs()
        {
            Open("http://example.org/", "http://example.com/page.html");

            // The tab order matters to other tests, which select page 1 for Cache and page 5 for
            // Delete all by index.
            Assert.Equal(new[] { "Browser's URLs history", "Cache", "History (Autofill)", "Cookies", "Recent list", "Delete all" },
                Find<TabControl>("tabControl1").TabPages.Cast<TabPage>().Select(page => page.Text).ToArray());
            Assert.Equal(new[] { "http://example.org/", "http://example.com/page.html" }, Rows("listViewURL", 1));
            Assert.Equal("2 URLs", Text("labelHistoryItems"));
        }

        [Fact]
        public void TypedURLsAreDeletedStoredRestoredAndDroppedFromThePersonalList()
        {
            // The personal list is read at load, so its file must exist before Open.
            File.WriteAllLines(myURLList, new[] { "http://kept.example/" });
            Open("http://a.example/", "http://b.example/", "http://c.example/");
            Assert.Equal(new[] { "http://kept.example/" }, Rows("listViewMyListURL", 1));

            // One radio button checks every typed-URL row; the other unchecks them all.
            Click("radioButtonSelectAll");
            Assert.All(Find<ListView>("listViewURL").Items.Cast<ListViewItem>(), item => Assert.True(item.Checked));
            Click("radioButtonDeselectAll");
            Assert.All(Find<ListView>("listViewURL").Items.Cast<ListViewItem>(), item => Assert.False(item.Checked));

            Check("listViewURL", 0, 2);
            // Store appends the checked rows a and c after the existing entry, numbers the rows
            // from 1 and rewrites urls.txt in the same order.
            Click("buttonStore");
            string[] stored = { "http://kept.example/", "http://a.example/", "http://c.example/" };
            Assert.Equal(new[] { "1", "2", "3" }, Rows("listViewMyListURL", 0));
            Assert.Equal(stored, Rows("listViewMyListURL", 1));
            Assert.Equal(stored, File.ReadAllLines(myURLList));
            Assert.Equal("3 URLs", Text("labelPersonalItems"));

            Check("listViewURL", 1);
            // Deleting the checked row b removes its value url2 without renumbering, so url1 and
            // url3 remain.
            Click("buttonDelete");
            Assert.Equal(new[] { "url1=http://a.example/", "url3=http://c.example/" }, TypedURLs());
            Assert.Equal(new[] { "http://a.example/", "http://c.example/" }, Rows("listViewURL", 1));

            Check("listViewMyListURL", 0);
            // Restoring the checked personal entry rewrites the key with consecutive names: the
            // two remaining URLs become url1 and url2, and kept.example is added as url3.
            Click("buttonRestore");
            Assert.Equal(new[] { "url1=http://a.example/", "url2=http://c.example/", "url3=http://kept.example/" }, TypedURLs());
            Assert.Equal("3 URLs", Text("labelHistoryItems"));

            Check("listViewMyListURL", 0, 1);
            // Removes personal rows 0 and 1 (kept.example and a.example) from both the list and
            // the file, leaving only c.example.
            Click("buttonDeleteMyList");
            Assert.Equal(new[] { "http://c.example/" }, File.ReadAllLines(myURLList));
            Assert.Equal(new[] { "http://c.example/" }, Rows("listViewMyListURL", 1));
        }

        [Fact]
        public void CachePageCountsItsFilesAndListsTheIndexWithFilters()
        {
            Open();
            // The 1500 and 500 bytes make the two cache files whose total size and count the Cache
            // tab shows.
            File.WriteAllBytes(InDir("CacheDir", "AB12CD34", "page[1].htm"), new byte[1500]);
            File.WriteAllBytes(InDir("CacheDir", "EF56GH78", "logo[1].gif"), new byte[500]);
            IndexDat.Write(InDir("CacheDir", "index.dat"), "http://example.org/", "http://example.org/logo.gif", "http://example.org/style.css", "http://example.org/news.php?id=1");

            // Selecting the Cache page, not a click, makes the form count the files.
            Find<TabControl>("tabControl1").SelectedIndex = 1;
            // The expected text is formatted with the current culture, so its decimal mark matches
            // the label's.
            Assert.Equal(string.Format("{0:F3} MB in 2 cache files", 0.002), Text("labelCacheFiles"));

            Click("buttonCacheIndexDat");
            // At first only page links show (the root and the .php URL), and the label reads shown
            // / total.
            Assert.Equal(new[] { "http://example.org/", "http://example.org/news.php?id=1" }, Rows("listViewIndexDat", 1));
            Assert.Equal("2 / 4 URLs", Text("labelCount"));
            // Each click toggles one filter: turning Image on adds logo.gif after the links; then
            // turning Link off and Other on leaves the image and the stylesheet.
            Click("checkBoxImage");
            Assert.Equal(new[] { "http://example.org/", "http://example.org/news.php?id=1", "http://example.org/logo.gif" }, Rows("listViewIndexDat", 1));
            Click("checkBoxLink");
            Click("checkBoxOther");
            Assert.Equal(new[] { "http://example.org/logo.gif", "http://example.org/style.css" }, Rows("listViewIndexDat", 1));
            Click("checkBoxAll");
            // With all filters on, the list holds links, then images, then others, so row 3
            // checked below is style.css.
            Assert.Equal("4 / 4 URLs", Text("labelCount"));

            Check("listViewIndexDat", 3);
            Click("buttonStoreCacheURL");
            Assert.Equal(new[] { "http://example.org/style.css" }, Rows("listViewMyListURL", 1));
        }

        [Fact]
        public void AMissingIndexFileIsReportedAndLeavesTheFormReady()
        {
            Open();
            // The test's folders hold no index.dat, so each read fails with one box captioned
            // Error; afterwards the cursor must be back to Default and storing must stay disabled.
            Assert.Equal(new[] { "Error" }, ClickThroughMessages("buttonCacheIndexDat"));
            Assert.Equal(new[] { "Error" }, ClickThroughMessages("buttonCookiesIndexDat"));
            Assert.Equal(Cursors.Default, form.Cursor);
            Assert.False(Find<Button>("buttonStoreCacheURL").Enabled);
        }

        [Fact]
        public void HistoryPageListsTheLinksOfEveryHistoryIndex()
        {
            Open();
            IndexDat.Write(InDir("CacheDir", "index.dat"), "http://cached.example/");
            Click("buttonCacheIndexDat");
            IndexDat.Write(InDir("HistDir", "History.IE5", "index.dat"), "Visited: user@http://a.example/");
            // A second index, in a folder under History.IE5, is read as well; for both kinds of
            // entry, everything up to user@ is cut.
            IndexDat.Write(InDir("HistDir", "History.IE5", "MSHist012010010120100108", "index.dat"), ":2010010120100108: user@http://b.example/photo.png");

            Click("buttonHistory");
            Assert.Equal(new[] { "http://a.example/" }, Rows("listViewHistory", 1));
            // photo.png counts in the total of 2 but stays hidden until all filters are on, since
            // only links show by default.
            Assert.Equal("1 / 2 URLs", Text("labelHistoryCount"));
            Click("checkBoxHistoryAll");
            Assert.Equal(new[] { "http://a.example/", "http://b.example/photo.png" }, Rows("listViewHistory", 1));

            Check("listViewHistory", 1);
            Click("buttonStoreHistoryURL");
            Assert.Equal(new[] { "http://b.example/photo.png" }, File.ReadAllLines(myURLList));
        }

        [Fact]
        public void CookiesPageListsTheIndexAndTheCookieFiles()
        {
            Open();
            // Cookie:user@ is cut from each index entry, leaving host and path.
            IndexDat.Write(InDir("CookiesDir", "index.dat"), "Cookie:user@example.org/", "Cookie:user@shop.example/cart");
            File.WriteAllLines(InDir("CookiesDir", "user@example[1].txt"), new[] { "id", "42", "example.org/", "1536" });
            File.WriteAllLines(InDir("CookiesDir", "user@shop[1].txt"), new[] { "cart", "7", " shop.example/cart/ " });

            Click("buttonCookiesIndexDat");
            Assert.Equal(new[] { "example.org/", "shop.example/cart" }, Rows("listViewCookies", 1));
            Assert.Equal("2 Cookies in index.dat", Text("labelCookiesCount"));
            // Storing stays off while the list shows index entries.
            Assert.False(Find<Button>("buttonStoreCookiesURL").Enabled);

            // Column 1 now holds file names and column 2 the URL from each file's third line,
            // trimmed and without its trailing slash; the order of the files is not fixed, hence
            // the sorting.
            Click("buttonCookiesFiles");
            Assert.Equal(new[] { "user@example[1].txt", "user@shop[1].txt" }, Rows("listViewCookies", 1).OrderBy(name => name).ToArray());
            Assert.Equal(new[] { "example.org", "shop.example/cart" }, Rows("listViewCookies", 2).OrderBy(url => url).ToArray());
            Assert.Equal("2 Cookie files", Text("labelCookiesCount"));

            Click("radioButtonSelectCookies");
            Click("buttonStoreCookiesURL");
            // Store writes the checked URLs from column 2 in row order.
            Assert.Equal(Rows("listViewCookies", 2), File.ReadAllLines(myURLList));
            Click("radioButtonDeselectCookies");
            Assert.All(Find<ListView>("listViewCookies").Items.Cast<ListViewItem>(), item => Assert.False(item.Checked));

            Click("radioButtonSelectCookies");
            // Deletes the checked .txt files themselves, then recounts them.
            Click("buttonDeleteCookies");
            Assert.Empty(Directory.GetFiles(InDir("CookiesDir"), "*.txt"));
            Assert.Equal("0 Cookie files", Text("labelCookiesCount"));
        }

        [Fact]
        public void RecentPageListsAndDeletesTheLinks()
        {
            Open();
            File.WriteAllText(InDir("RecentDir", "a.lnk"), "");
            File.WriteAllText(InDir("RecentDir", "b.lnk"), "");
            File.WriteAllText(InDir("RecentDir", "notes.txt"), "");

            // Only .lnk files are listed and deleted; notes.txt must survive.
            Click("buttonRecent");
            Assert.Equal(new[] { "a.lnk", "b.lnk" }, Rows("listViewRecent", 1).OrderBy(name => name).ToArray());
            Assert.Equal("2 links", Text("labelRecentCount"));

            Click("radioButtonSelectRecent");
            Click("buttonDeleteRecent");
            Assert.Empty(Rows("listViewRecent", 1));
            Assert.Equal("0 links", Text("labelRecentCount"));
            Assert.Equal(new[] { "notes.txt" }, Directory.GetFiles(InDir("RecentDir")).Select(Path.GetFileName).ToArray());
        }

        [Fact]
        public void DeleteAllDeletesEveryCheckedCategory()
        {
            Open("http://a.example/", "http://b.example/");
            IndexDat.Write(InDir("CacheDir", "index.dat"), "http://example.org/");
            File.WriteAllBytes(InDir("CacheDir", "AB12CD34", "a.htm"), new byte[10]);
            File.WriteAllBytes(InDir("CacheDir", "AB12CD34", "b.gif"), new byte[10]);
            IndexDat.Write(InDir("HistDir", "History.IE5", "index.dat"), "Visited: user@http://a.example/");
            IndexDat.Write(InDir("CookiesDir", "index.dat"), "Cookie:user@example.org/");
            File.WriteAllText(InDir("CookiesDir", "user@example[1].txt"), "id\n42\nexample.org/\n");
            File.WriteAllText(InDir("RecentDir", "a.lnk"), "");
            File.WriteAllText(InDir("RecentDir", "b.lnk"), "");

            // Page 5 is Delete all, whose button runs every checked category in one go.
            Find<TabControl>("tabControl1").SelectedIndex = 5;
            Click("buttonAllDeleteAllSelectedFiles");

            // The seven status labels must match exactly, trailing spaces included, and the
            // progress bar must end at 6.
            Assert.Equal(new[] { "2 history links deleted", "file deleted", "2 file(s) deleted    ", "1 file(s) deleted    ", "file deleted", "1 file(s) deleted    ", "2 file(s) deleted    " },
                Enumerable.Range(1, 7).Select(i => Text("labelDelete" + i)).ToArray());
            Assert.Equal(6, Find<ProgressBar>("progressBarDeleteAll").Value);
            Assert.Empty(TypedURLs());
            // Every fixture file under the test folder, index files included, must be gone, and
            // the History page is emptied too.
            Assert.Empty(Directory.GetFiles(dir, "*", SearchOption.AllDirectories));
            Assert.Empty(Rows("listViewHistory", 1));
            Assert.Equal("0 / 0 URLs", Text("labelHistoryCount"));
        }

        [Fact]
        public void ClosingRemovesTheCopiesOfTheIndexFiles()
        {
            Open();
            IndexDat.Write(InDir("CacheDir", "index.dat"), "http://example.org/");
            IndexDat.Write(InDir("CookiesDir", "index.dat"), "Cookie:user@example.org/");
            Click("buttonCacheIndexDat");
            Click("buttonCookiesIndexDat");
            // Reading both indexes leaves their two copies in TempDir, which closing the form must
            // remove.
            Assert.Equal(2, Directory.GetFiles(InDir("TempDir")).Length);

            form.Close();
            Assert.Empty(Directory.GetFiles(InDir("TempDir")));
        }
    }
}
