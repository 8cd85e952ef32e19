/*
 * Lets the user view and remove the records the browser keeps for the current Windows user, using
 * a form with six tabs. It covers typed URLs stored as registry values, a personal URL list in a
 * text file, the cache and cookie index files, history index files, cookie text files and
 * recent-item shortcuts. The Load handler sets every folder and file path from special folders and
 * the TEMP variable, then fills the typed-URL and personal lists; the other tabs stay empty until
 * their Show button runs. Show buttons either scan folders into the ArrayList fields or copy an
 * index file to TEMP and pass it to Routines, whose static link collections then feed the list
 * views and the Links, Images, Others and All URLs filters. The Delete all tab runs the categories
 * in a fixed order and reuses the per-tab scan and delete methods, so a change to one of those
 * methods also changes what Delete all does. Temporary index copies are removed when the form
 * closes.
 */
#region --- using --------------------------------------------------------------------------

using System;
using System.IO;
using System.Data;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Win32;

using BlackBox;
using BlackBox.Data;

#endregion

namespace IEStuff
{
    /// <summary>
    /// All work runs on the UI thread inside event handlers. Long steps, such as the cache scan,
    /// keep the window painted with DoEvents, Refresh and Update calls rather than with background
    /// threads, so a slow disk freezes input between those calls.
    /// </summary>
    public class IERecordsForm : System.Windows.Forms.Form
    {
        #region variables

        /// <summary>
        /// All reads, deletes and rewrites of typed URLs open this path under Registry.CurrentUser,
        /// so it always names a key of the current user only.
        /// </summary>
        public const string REG_URL = "SOFTWARE\\MICROSOFT\\INTERNET EXPLORER\\TYPEDURLS";
        /// <summary>
        /// This parent key is opened only when the TypedURLs key is missing, so GetHistory can
        /// create that key under it.
        /// </summary>
        public const string REG_URL_SHORT = "SOFTWARE\\MICROSOFT\\INTERNET EXPLORER";
 
        /// <summary>
        /// Pairs each typed URL with the registry value name it was read from. Deleting a value
        /// needs the name, because the shown URL text cannot address the value.
        /// </summary>
        public struct histlink
        {
            public string URL;
            public string ValueName;
        }

        /// <summary>
        /// Static, so it is shared by every instance of the form. GetHistory clears it and refills
        /// it with keys 1..n, and because SortedList orders by key, Values enumerates entries in
        /// the order they were read. FillListHistoryURL and the Delete all run both read it.
        /// </summary>
        public static SortedList<int, histlink> historylinks = new SortedList<int, histlink>();

        /// <summary>
        /// Holds string paths of the index.dat files found by the last history scan.
        /// DeleteHistoryIndexDat works only on these paths, so it does nothing useful before
        /// buttonHistory_Click has run.
        /// </summary>
        private ArrayList HistoryIndexFiles = new ArrayList();
        /// <summary>
        /// Rebuilt by each CollectCacheFiles call. DeleteAllCacheFiles iterates it right after a
        /// rebuild, so the deleted set is always the one just counted.
        /// </summary>
        private ArrayList CacheFiles = new ArrayList();

        /// <summary>
        /// This field and every path field below stay empty until IERecordsForm_Load runs, so any
        /// handler that builds paths depends on Load having run first.
        /// </summary>
        private string TempDir = "";

        private string CacheDir = "";
        private string CacheIndexDat = "";
        /// <summary>
        /// The cache index copy and the cookie index copy use different names, so both copies can
        /// sit in TEMP at the same time without overwriting each other.
        /// </summary>
        private string CacheIndexDatCopy = "";

        /// <summary>
        /// Root of the history scan. buttonHistory_Click looks for index.dat one and two folder
        /// levels below this path.
        /// </summary>
        private string HistDir = "";

        private string CookiesDir = "";
        private string CookieIndexDat = "";
        /// <summary>
        /// Working copy that ReadCookiesIndexDat parses. The copy is replaced on every Show
        /// Index.dat click and removed in IERecordsForm_FormClosing.
        /// </summary>
        private string CookieIndexDatCopy = "";
        
        private string RecentDir = "";

        /// <summary>
        /// Plain text file with one URL per line, written and read with Encoding.Default.
        /// GetListMyURL reads it and buttonDeleteMyList_Click rewrites it.
        /// </summary>
        private string MyURLList = "";

        #endregion variables

        #region controls

        /// <summary>
        /// The container that owns toolTip1. Dispose releases it together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TabPage tabPageDeleteAll;
        private System.Windows.Forms.Button buttonAllDeleteAllSelectedFiles;
        private System.Windows.Forms.CheckBox checkBoxAllRecentFiles;
        private System.Windows.Forms.CheckBox checkBoxAllCookieFiles;
        private System.Windows.Forms.CheckBox checkBoxAllCookieIndexDat;
        private System.Windows.Forms.CheckBox checkBoxAllHistoryIndexDat;
        private System.Windows.Forms.CheckBox checkBoxAllCacheFiles;
        private System.Windows.Forms.CheckBox checkBoxAllCacheIndexDat;
        private System.Windows.Forms.CheckBox checkBoxAllHistoryURL;
        private System.Windows.Forms.TabPage tabRecent;
        private System.Windows.Forms.Button buttonDeleteRecent;
        private System.Windows.Forms.RadioButton radioButtonDeselectRecent;
        private System.Windows.Forms.RadioButton radioButtonSelectRecent;
        private System.Windows.Forms.Label labelRecentCount;
        private System.Windows.Forms.ListView listViewRecent;
        private System.Windows.Forms.Button buttonRecent;
        private System.Windows.Forms.TabPage tabPageCookies;
        private System.Windows.Forms.Button buttonDeleteCookiesIndexDat;
        private System.Windows.Forms.RadioButton radioButtonDeselectCookies;
        private System.Windows.Forms.RadioButton radioButtonSelectCookies;
        private System.Windows.Forms.Button buttonStoreCookiesURL;
        private System.Windows.Forms.Button buttonDeleteCookies;
        private System.Windows.Forms.Label labelCookiesCount;
        private System.Windows.Forms.Button buttonCookiesFiles;
        private System.Windows.Forms.ListView listViewCookies;
        private System.Windows.Forms.Button buttonCookiesIndexDat;
        private System.Windows.Forms.TabPage tabPageHistory;
        private System.Windows.Forms.Button buttonStoreHistoryURL;
        private System.Windows.Forms.Button buttonDeleteHistoryIndexDat;
        private System.Windows.Forms.CheckBox checkBoxHistoryOther;
        private System.Windows.Forms.CheckBox checkBoxHistoryImage;
        private System.Windows.Forms.CheckBox checkBoxHistoryLink;
        private System.Windows.Forms.CheckBox checkBoxHistoryAll;
        private System.Windows.Forms.Label labelHistoryCount;
        private System.Windows.Forms.ListView listViewHistory;
        private System.Windows.Forms.Button buttonHistory;
        private System.Windows.Forms.TabPage tabPageIndex;
        private System.Windows.Forms.Label labelCacheFiles;
        private System.Windows.Forms.Button buttonDeleteCache;
        private System.Windows.Forms.Button buttonStoreCacheURL;
        private System.Windows.Forms.Button buttonDeleteCacheIndexDat;
        private System.Windows.Forms.CheckBox checkBoxOther;
        private System.Windows.Forms.CheckBox checkBoxImage;
        private System.Windows.Forms.CheckBox checkBoxLink;
        private System.Windows.Forms.CheckBox checkBoxAll;
        private System.Windows.Forms.Label labelCount;
        private System.Windows.Forms.ListView listViewIndexDat;
        private System.Windows.Forms.Button buttonCacheIndexDat;
        private System.Windows.Forms.TabPage tabPageURLHistory;
        private System.Windows.Forms.Button buttonDeleteMyList;
        private System.Windows.Forms.Button buttonRestore;
        private System.Windows.Forms.RadioButton radioButtonDeselect;
        private System.Windows.Forms.RadioButton radioButtonSelect;
        private System.Windows.Forms.Label labelPersonalItems;
        private System.Windows.Forms.Label labelMyList;
        private System.Windows.Forms.ListView listViewMyListURL;
        private System.Windows.Forms.Label labelActualHistory;
        private System.Windows.Forms.RadioButton radioButtonDeselectAll;
        private System.Windows.Forms.RadioButton radioButtonSelectAll;
        private System.Windows.Forms.ListView listViewURL;
        private System.Windows.Forms.Button buttonStore;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ProgressBar progressBarDeleteAll;
        private System.Windows.Forms.Label labelDelete1;
        private System.Windows.Forms.Label labelDelete7;
        private System.Windows.Forms.Label labelDelete6;
        private System.Windows.Forms.Label labelDelete5;
        private System.Windows.Forms.Label labelDelete4;
        private System.Windows.Forms.Label labelDelete3;
        private System.Windows.Forms.Label labelDelete2;
        private System.Windows.Forms.ProgressBar progressBarDeleteFiles;
        private System.Windows.Forms.Label labelHistoryItems;
        private System.Windows.Forms.PictureBox pictureBox1;

        #endregion controls

        /// <summary>
        /// Only the controls are built here. The paths and list contents come from the Load event,
        /// so a form that is constructed but never shown has empty path fields.
        /// </summary>
        public IERecordsForm()
        {
            InitializeComponent();            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            { components.Dispose(); }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The order of the Controls.Add calls on tabControl1 fixes the tab indices that
        /// tabControl1_SelectedIndexChanged switches on: 0 browser URL history, 1 Cache, 2 History,
        /// 3 Cookies, 4 Recent list and 5 Delete all. Reordering the pages here changes which page
        /// triggers the cache scan and which page resets the Delete all results.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IERecordsForm));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tabPageDeleteAll = new System.Windows.Forms.TabPage();
            this.progressBarDeleteFiles = new System.Windows.Forms.ProgressBar();
            this.labelDelete7 = new System.Windows.Forms.Label();
            this.labelDelete6 = new System.Windows.Forms.Label();
            this.labelDelete5 = new System.Windows.Forms.Label();
            this.labelDelete4 = new System.Windows.Forms.Label();
            this.labelDelete3 = new System.Windows.Forms.Label();
            this.labelDelete2 = new System.Windows.Forms.Label();
            this.labelDelete1 = new System.Windows.Forms.Label();
            this.progressBarDeleteAll = new System.Windows.Forms.ProgressBar();
            this.buttonAllDeleteAllSelectedFiles = new System.Windows.Forms.Button();
            this.checkBoxAllRecentFiles = new System.Windows.Forms.CheckBox();
            this.checkBoxAllCookieFiles = new System.Windows.Forms.CheckBox();
            this.checkBoxAllCookieIndexDat = new System.Windows.Forms.CheckBox();
            this.checkBoxAllHistoryIndexDat = new System.Windows.Forms.CheckBox();
            this.checkBoxAllCacheFiles = new System.Windows.Forms.CheckBox();
            this.checkBoxAllCacheIndexDat = new System.Windows.Forms.CheckBox();
            this.checkBoxAllHistoryURL = new System.Windows.Forms.CheckBox();
            this.tabRecent = new System.Windows.Forms.TabPage();
            this.buttonDeleteRecent = new System.Windows.Forms.Button();
            this.radioButtonDeselectRecent = new System.Windows.Forms.RadioButton();
            this.radioButtonSelectRecent = new System.Windows.Forms.RadioButton();
            this.labelRecentCount = new System.Windows.Forms.Label();
            this.listViewRecent = new System.Windows.Forms.ListView();
            this.buttonRecent = new System.Windows.Forms.Button();
            this.tabPageCookies = new System.Windows.Forms.TabPage();
            this.buttonDeleteCookiesIndexDat = new System.Windows.Forms.Button();
            this.radioButtonDeselectCookies = new System.Windows.Forms.RadioButton();
            this.radioButtonSelectCookies = new System.Windows.Forms.RadioButton();
            this.buttonStoreCookiesURL = new System.Windows.Forms.Button();
            this.buttonDeleteCookies = new System.Windows.Forms.Button();
            this.labelCookiesCount = new System.Windows.Forms.Label();
            this.buttonCookiesFiles = new System.Windows.Forms.Button();
            this.listViewCookies = new System.Windows.Forms.ListView();
            this.buttonCookiesIndexDat = new System.Windows.Forms.Button();
            this.tabPageHistory = new System.Windows.Forms.TabPage();
            this.buttonStoreHistoryURL = new System.Windows.Forms.Button();
            this.buttonDeleteHistoryIndexDat = new System.Windows.Forms.Button();
            this.checkBoxHistoryOther = new System.Windows.Forms.CheckBox();
            this.checkBoxHistoryImage = new System.Windows.Forms.CheckBox();
            this.checkBoxHistoryLink = new System.Windows.Forms.CheckBox();
            this.checkBoxHistoryAll = new System.Windows.Forms.CheckBox();
            this.labelHistoryCount = new System.Windows.Forms.Label();
            this.listViewHistory = new System.Windows.Forms.ListView();
            this.buttonHistory = new System.Windows.Forms.Button();
            this.tabPageIndex = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelCacheFiles = new System.Windows.Forms.Label();
            this.buttonDeleteCache = new System.Windows.Forms.Button();
            this.buttonStoreCacheURL = new System.Windows.Forms.Button();
            this.buttonDeleteCacheIndexDat = new System.Windows.Forms.Button();
            this.checkBoxOther = new System.Windows.Forms.CheckBox();
            this.checkBoxImage = new System.Windows.Forms.CheckBox();
            this.checkBoxLink = new System.Windows.Forms.CheckBox();
            this.checkBoxAll = new System.Windows.Forms.CheckBox();
            this.labelCount = new System.Windows.Forms.Label();
            this.listViewIndexDat = new System.Windows.Forms.ListView();
            this.buttonCacheIndexDat = new System.Windows.Forms.Button();
            this.tabPageURLHistory = new System.Windows.Forms.TabPage();
            this.listViewURL = new System.Windows.Forms.ListView();
            this.radioButtonDeselectAll = new System.Windows.Forms.RadioButton();
            this.labelActualHistory = new System.Windows.Forms.Label();
            this.radioButtonSelectAll = new System.Windows.Forms.RadioButton();
            this.buttonDeleteMyList = new System.Windows.Forms.Button();
            this.buttonStore = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonRestore = new System.Windows.Forms.Button();
            this.radioButtonDeselect = new System.Windows.Forms.RadioButton();
            this.radioButtonSelect = new System.Windows.Forms.RadioButton();
            this.labelHistoryItems = new System.Windows.Forms.Label();
            this.labelPersonalItems = new System.Windows.Forms.Label();
            this.labelMyList = new System.Windows.Forms.Label();
            this.listViewMyListURL = new System.Windows.Forms.ListView();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tabPageDeleteAll.SuspendLayout();
            this.tabRecent.SuspendLayout();
            this.tabPageCookies.SuspendLayout();
            this.tabPageHistory.SuspendLayout();
            this.tabPageIndex.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabPageURLHistory.SuspendLayout();
            this.tabControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabPageDeleteAll
            // 
            this.tabPageDeleteAll.BackColor = System.Drawing.Color.White;
            this.tabPageDeleteAll.Controls.Add(this.progressBarDeleteFiles);
            this.tabPageDeleteAll.Controls.Add(this.labelDelete7);
            this.tabPageDeleteAll.Controls.Add(this.labelDelete6);
            this.tabPageDeleteAll.Controls.Add(this.labelDelete5);
            this.tabPageDeleteAll.Controls.Add(this.labelDelete4);
            this.tabPageDeleteAll.Controls.Add(this.labelDelete3);
            this.tabPageDeleteAll.Controls.Add(this.labelDelete2);
            this.tabPageDeleteAll.Controls.Add(this.labelDelete1);
            this.tabPageDeleteAll.Controls.Add(this.progressBarDeleteAll);
            this.tabPageDeleteAll.Controls.Add(this.buttonAllDeleteAllSelectedFiles);
            this.tabPageDeleteAll.Controls.Add(this.checkBoxAllRecentFiles);
            this.tabPageDeleteAll.Controls.Add(this.checkBoxAllCookieFiles);
            this.tabPageDeleteAll.Controls.Add(this.checkBoxAllCookieIndexDat);
            this.tabPageDeleteAll.Controls.Add(this.checkBoxAllHistoryIndexDat);
            this.tabPageDeleteAll.Controls.Add(this.checkBoxAllCacheFiles);
            this.tabPageDeleteAll.Controls.Add(this.checkBoxAllCacheIndexDat);
            this.tabPageDeleteAll.Controls.Add(this.checkBoxAllHistoryURL);
            this.tabPageDeleteAll.Location = new System.Drawing.Point(4, 22);
            this.tabPageDeleteAll.Name = "tabPageDeleteAll";
            this.tabPageDeleteAll.Size = new System.Drawing.Size(840, 383);
            this.tabPageDeleteAll.TabIndex = 5;
            this.tabPageDeleteAll.Text = "Delete all";
            this.tabPageDeleteAll.UseVisualStyleBackColor = true;
            // 
            // progressBarDeleteFiles
            // 
            this.progressBarDeleteFiles.Location = new System.Drawing.Point(235, 103);
            this.progressBarDeleteFiles.Name = "progressBarDeleteFiles";
            this.progressBarDeleteFiles.Size = new System.Drawing.Size(371, 19);
            this.progressBarDeleteFiles.TabIndex = 16;
            // 
            // labelDelete7
            // 
            this.labelDelete7.Location = new System.Drawing.Point(235, 229);
            this.labelDelete7.Name = "labelDelete7";
            this.labelDelete7.Size = new System.Drawing.Size(371, 17);
            this.labelDelete7.TabIndex = 15;
            // 
            // labelDelete6
            // 
            this.labelDelete6.Location = new System.Drawing.Point(235, 196);
            this.labelDelete6.Name = "labelDelete6";
            this.labelDelete6.Size = new System.Drawing.Size(371, 17);
            this.labelDelete6.TabIndex = 14;
            // 
            // labelDelete5
            // 
            this.labelDelete5.Location = new System.Drawing.Point(235, 162);
            this.labelDelete5.Name = "labelDelete5";
            this.labelDelete5.Size = new System.Drawing.Size(371, 17);
            this.labelDelete5.TabIndex = 13;
            // 
            // labelDelete4
            // 
            this.labelDelete4.Location = new System.Drawing.Point(235, 136);
            this.labelDelete4.Name = "labelDelete4";
            this.labelDelete4.Size = new System.Drawing.Size(371, 17);
            this.labelDelete4.TabIndex = 12;
            // 
            // labelDelete3
            // 
            this.labelDelete3.Location = new System.Drawing.Point(235, 83);
            this.labelDelete3.Name = "labelDelete3";
            this.labelDelete3.Size = new System.Drawing.Size(371, 17);
            this.labelDelete3.TabIndex = 11;
            // 
            // labelDelete2
            // 
            this.labelDelete2.Location = new System.Drawing.Point(235, 49);
            this.labelDelete2.Name = "labelDelete2";
            this.labelDelete2.Size = new System.Drawing.Size(371, 17);
            this.labelDelete2.TabIndex = 10;
            // 
            // labelDelete1
            // 
            this.labelDelete1.Location = new System.Drawing.Point(235, 19);
            this.labelDelete1.Name = "labelDelete1";
            this.labelDelete1.Size = new System.Drawing.Size(371, 17);
            this.labelDelete1.TabIndex = 9;
            // 
            // progressBarDeleteAll
            // 
            this.progressBarDeleteAll.Location = new System.Drawing.Point(24, 278);
            this.progressBarDeleteAll.Name = "progressBarDeleteAll";
            this.progressBarDeleteAll.Size = new System.Drawing.Size(437, 19);
            this.progressBarDeleteAll.TabIndex = 8;
            // 
            // buttonAllDeleteAllSelectedFiles
            // 
            this.buttonAllDeleteAllSelectedFiles.Location = new System.Drawing.Point(496, 269);
            this.buttonAllDeleteAllSelectedFiles.Name = "buttonAllDeleteAllSelectedFiles";
            this.buttonAllDeleteAllSelectedFiles.Size = new System.Drawing.Size(110, 37);
            this.buttonAllDeleteAllSelectedFiles.TabIndex = 7;
            this.buttonAllDeleteAllSelectedFiles.Text = "Delete selected files";
            this.buttonAllDeleteAllSelectedFiles.UseVisualStyleBackColor = true;
            this.buttonAllDeleteAllSelectedFiles.Click += new System.EventHandler(this.buttonAllDeleteAllSelectedFiles_Click);
            // 
            // checkBoxAllRecentFiles
            // 
            this.checkBoxAllRecentFiles.AutoSize = true;
            this.checkBoxAllRecentFiles.Location = new System.Drawing.Point(24, 229);
            this.checkBoxAllRecentFiles.Name = "checkBoxAllRecentFiles";
            this.checkBoxAllRecentFiles.Size = new System.Drawing.Size(130, 17);
            this.checkBoxAllRecentFiles.TabIndex = 6;
            this.checkBoxAllRecentFiles.Text = "Delete recent link files";
            this.checkBoxAllRecentFiles.UseVisualStyleBackColor = true;
            // 
            // checkBoxAllCookieFiles
            // 
            this.checkBoxAllCookieFiles.AutoSize = true;
            this.checkBoxAllCookieFiles.Location = new System.Drawing.Point(24, 195);
            this.checkBoxAllCookieFiles.Name = "checkBoxAllCookieFiles";
            this.checkBoxAllCookieFiles.Size = new System.Drawing.Size(113, 17);
            this.checkBoxAllCookieFiles.TabIndex = 5;
            this.checkBoxAllCookieFiles.Text = "Delete cookie files";
            this.checkBoxAllCookieFiles.UseVisualStyleBackColor = true;
            // 
            // checkBoxAllCookieIndexDat
            // 
            this.checkBoxAllCookieIndexDat.AutoSize = true;
            this.checkBoxAllCookieIndexDat.Location = new System.Drawing.Point(24, 162);
            this.checkBoxAllCookieIndexDat.Name = "checkBoxAllCookieIndexDat";
            this.checkBoxAllCookieIndexDat.Size = new System.Drawing.Size(159, 17);
            this.checkBoxAllCookieIndexDat.TabIndex = 4;
            this.checkBoxAllCookieIndexDat.Text = "Delete cookies index.dat file";
            this.checkBoxAllCookieIndexDat.UseVisualStyleBackColor = true;
            // 
            // checkBoxAllHistoryIndexDat
            // 
            this.checkBoxAllHistoryIndexDat.AutoSize = true;
            this.checkBoxAllHistoryIndexDat.Location = new System.Drawing.Point(24, 135);
            this.checkBoxAllHistoryIndexDat.Name = "checkBoxAllHistoryIndexDat";
            this.checkBoxAllHistoryIndexDat.Size = new System.Drawing.Size(157, 17);
            this.checkBoxAllHistoryIndexDat.TabIndex = 3;
            this.checkBoxAllHistoryIndexDat.Text = "Delete history index.dat files";
            this.checkBoxAllHistoryIndexDat.UseVisualStyleBackColor = true;
            // 
            // checkBoxAllCacheFiles
            // 
            this.checkBoxAllCacheFiles.AutoSize = true;
            this.checkBoxAllCacheFiles.Location = new System.Drawing.Point(24, 82);
            this.checkBoxAllCacheFiles.Name = "checkBoxAllCacheFiles";
            this.checkBoxAllCacheFiles.Size = new System.Drawing.Size(111, 17);
            this.checkBoxAllCacheFiles.TabIndex = 2;
            this.checkBoxAllCacheFiles.Text = "Delete cache files";
            this.checkBoxAllCacheFiles.UseVisualStyleBackColor = true;
            // 
            // checkBoxAllCacheIndexDat
            // 
            this.checkBoxAllCacheIndexDat.AutoSize = true;
            this.checkBoxAllCacheIndexDat.Location = new System.Drawing.Point(24, 49);
            this.checkBoxAllCacheIndexDat.Name = "checkBoxAllCacheIndexDat";
            this.checkBoxAllCacheIndexDat.Size = new System.Drawing.Size(152, 17);
            this.checkBoxAllCacheIndexDat.TabIndex = 1;
            this.checkBoxAllCacheIndexDat.Text = "Delete cache index.dat file";
            this.checkBoxAllCacheIndexDat.UseVisualStyleBackColor = true;
            // 
            // checkBoxAllHistoryURL
            // 
            this.checkBoxAllHistoryURL.AutoSize = true;
            this.checkBoxAllHistoryURL.Location = new System.Drawing.Point(24, 19);
            this.checkBoxAllHistoryURL.Name = "checkBoxAllHistoryURL";
            this.checkBoxAllHistoryURL.Size = new System.Drawing.Size(167, 17);
            this.checkBoxAllHistoryURL.TabIndex = 0;
            this.checkBoxAllHistoryURL.Text = "Delete browser's URLs history";
            this.checkBoxAllHistoryURL.UseVisualStyleBackColor = true;
            // 
            // tabRecent
            // 
            this.tabRecent.BackColor = System.Drawing.Color.White;
            this.tabRecent.Controls.Add(this.buttonDeleteRecent);
            this.tabRecent.Controls.Add(this.radioButtonDeselectRecent);
            this.tabRecent.Controls.Add(this.radioButtonSelectRecent);
            this.tabRecent.Controls.Add(this.labelRecentCount);
            this.tabRecent.Controls.Add(this.listViewRecent);
            this.tabRecent.Controls.Add(this.buttonRecent);
            this.tabRecent.Location = new System.Drawing.Point(4, 22);
            this.tabRecent.Name = "tabRecent";
            this.tabRecent.Size = new System.Drawing.Size(840, 383);
            this.tabRecent.TabIndex = 4;
            this.tabRecent.Text = "Recent list";
            this.tabRecent.UseVisualStyleBackColor = true;
            // 
            // buttonDeleteRecent
            // 
            this.buttonDeleteRecent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonDeleteRecent.Location = new System.Drawing.Point(124, 325);
            this.buttonDeleteRecent.Name = "buttonDeleteRecent";
            this.buttonDeleteRecent.Size = new System.Drawing.Size(102, 34);
            this.buttonDeleteRecent.TabIndex = 22;
            this.buttonDeleteRecent.Text = "Delete selected";
            this.buttonDeleteRecent.UseVisualStyleBackColor = true;
            this.buttonDeleteRecent.Click += new System.EventHandler(this.buttonDeleteRecent_Click);
            // 
            // radioButtonDeselectRecent
            // 
            this.radioButtonDeselectRecent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radioButtonDeselectRecent.AutoSize = true;
            this.radioButtonDeselectRecent.Location = new System.Drawing.Point(21, 346);
            this.radioButtonDeselectRecent.Name = "radioButtonDeselectRecent";
            this.radioButtonDeselectRecent.Size = new System.Drawing.Size(80, 17);
            this.radioButtonDeselectRecent.TabIndex = 21;
            this.radioButtonDeselectRecent.TabStop = true;
            this.radioButtonDeselectRecent.Text = "Deselect all";
            this.radioButtonDeselectRecent.UseVisualStyleBackColor = true;
            this.radioButtonDeselectRecent.Click += new System.EventHandler(this.radioButtonDeselectRecent_Click);
            // 
            // radioButtonSelectRecent
            // 
            this.radioButtonSelectRecent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radioButtonSelectRecent.AutoSize = true;
            this.radioButtonSelectRecent.Location = new System.Drawing.Point(21, 323);
            this.radioButtonSelectRecent.Name = "radioButtonSelectRecent";
            this.radioButtonSelectRecent.Size = new System.Drawing.Size(68, 17);
            this.radioButtonSelectRecent.TabIndex = 20;
            this.radioButtonSelectRecent.TabStop = true;
            this.radioButtonSelectRecent.Text = "Select all";
            this.radioButtonSelectRecent.UseVisualStyleBackColor = true;
            this.radioButtonSelectRecent.Click += new System.EventHandler(this.radioButtonSelectRecent_Click);
            // 
            // labelRecentCount
            // 
            this.labelRecentCount.BackColor = System.Drawing.Color.Transparent;
            this.labelRecentCount.Location = new System.Drawing.Point(458, 32);
            this.labelRecentCount.Name = "labelRecentCount";
            this.labelRecentCount.Size = new System.Drawing.Size(168, 13);
            this.labelRecentCount.TabIndex = 18;
            this.labelRecentCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // listViewRecent
            // 
            this.listViewRecent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewRecent.CheckBoxes = true;
            this.listViewRecent.Location = new System.Drawing.Point(18, 75);
            this.listViewRecent.Name = "listViewRecent";
            this.listViewRecent.Size = new System.Drawing.Size(801, 242);
            this.listViewRecent.TabIndex = 11;
            this.listViewRecent.UseCompatibleStateImageBehavior = false;
            // 
            // buttonRecent
            // 
            this.buttonRecent.Location = new System.Drawing.Point(18, 20);
            this.buttonRecent.Name = "buttonRecent";
            this.buttonRecent.Size = new System.Drawing.Size(108, 37);
            this.buttonRecent.TabIndex = 1;
            this.buttonRecent.Text = "Show Recent list";
            this.buttonRecent.UseVisualStyleBackColor = true;
            this.buttonRecent.Click += new System.EventHandler(this.buttonRecent_Click);
            // 
            // tabPageCookies
            // 
            this.tabPageCookies.BackColor = System.Drawing.Color.White;
            this.tabPageCookies.Controls.Add(this.buttonDeleteCookiesIndexDat);
            this.tabPageCookies.Controls.Add(this.radioButtonDeselectCookies);
            this.tabPageCookies.Controls.Add(this.radioButtonSelectCookies);
            this.tabPageCookies.Controls.Add(this.buttonStoreCookiesURL);
            this.tabPageCookies.Controls.Add(this.buttonDeleteCookies);
            this.tabPageCookies.Controls.Add(this.labelCookiesCount);
            this.tabPageCookies.Controls.Add(this.buttonCookiesFiles);
            this.tabPageCookies.Controls.Add(this.listViewCookies);
            this.tabPageCookies.Controls.Add(this.buttonCookiesIndexDat);
            this.tabPageCookies.Location = new System.Drawing.Point(4, 22);
            this.tabPageCookies.Name = "tabPageCookies";
            this.tabPageCookies.Size = new System.Drawing.Size(840, 383);
            this.tabPageCookies.TabIndex = 3;
            this.tabPageCookies.Text = "Cookies";
            this.tabPageCookies.UseVisualStyleBackColor = true;
            // 
            // buttonDeleteCookiesIndexDat
            // 
            this.buttonDeleteCookiesIndexDat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonDeleteCookiesIndexDat.Location = new System.Drawing.Point(411, 311);
            this.buttonDeleteCookiesIndexDat.Name = "buttonDeleteCookiesIndexDat";
            this.buttonDeleteCookiesIndexDat.Size = new System.Drawing.Size(108, 37);
            this.buttonDeleteCookiesIndexDat.TabIndex = 26;
            this.buttonDeleteCookiesIndexDat.Text = "Delete on reboot";
            this.buttonDeleteCookiesIndexDat.UseVisualStyleBackColor = true;
            this.buttonDeleteCookiesIndexDat.Click += new System.EventHandler(this.buttonDeleteCookiesIndexdat_Click);
            // 
            // radioButtonDeselectCookies
            // 
            this.radioButtonDeselectCookies.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radioButtonDeselectCookies.AutoSize = true;
            this.radioButtonDeselectCookies.Location = new System.Drawing.Point(20, 331);
            this.radioButtonDeselectCookies.Name = "radioButtonDeselectCookies";
            this.radioButtonDeselectCookies.Size = new System.Drawing.Size(80, 17);
            this.radioButtonDeselectCookies.TabIndex = 19;
            this.radioButtonDeselectCookies.TabStop = true;
            this.radioButtonDeselectCookies.Text = "Deselect all";
            this.radioButtonDeselectCookies.UseVisualStyleBackColor = true;
            this.radioButtonDeselectCookies.Click += new System.EventHandler(this.radioButtonDeselectCookies_Click);
            // 
            // radioButtonSelectCookies
            // 
            this.radioButtonSelectCookies.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radioButtonSelectCookies.AutoSize = true;
            this.radioButtonSelectCookies.Location = new System.Drawing.Point(20, 308);
            this.radioButtonSelectCookies.Name = "radioButtonSelectCookies";
            this.radioButtonSelectCookies.Size = new System.Drawing.Size(68, 17);
            this.radioButtonSelectCookies.TabIndex = 18;
            this.radioButtonSelectCookies.TabStop = true;
            this.radioButtonSelectCookies.Text = "Select all";
            this.radioButtonSelectCookies.UseVisualStyleBackColor = true;
            this.radioButtonSelectCookies.Click += new System.EventHandler(this.radioButtonSelectCookies_Click);
            // 
            // buttonStoreCookiesURL
            // 
            this.buttonStoreCookiesURL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonStoreCookiesURL.Location = new System.Drawing.Point(153, 311);
            this.buttonStoreCookiesURL.Name = "buttonStoreCookiesURL";
            this.buttonStoreCookiesURL.Size = new System.Drawing.Size(102, 34);
            this.buttonStoreCookiesURL.TabIndex = 21;
            this.buttonStoreCookiesURL.Text = "Store selected";
            this.buttonStoreCookiesURL.UseVisualStyleBackColor = true;
            this.buttonStoreCookiesURL.Click += new System.EventHandler(this.buttonStoreCookies_Click);
            // 
            // buttonDeleteCookies
            // 
            this.buttonDeleteCookies.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonDeleteCookies.Location = new System.Drawing.Point(294, 311);
            this.buttonDeleteCookies.Name = "buttonDeleteCookies";
            this.buttonDeleteCookies.Size = new System.Drawing.Size(102, 34);
            this.buttonDeleteCookies.TabIndex = 20;
            this.buttonDeleteCookies.Text = "Delete selected";
            this.buttonDeleteCookies.UseVisualStyleBackColor = true;
            this.buttonDeleteCookies.Click += new System.EventHandler(this.buttonDeleteCookies_Click);
            // 
            // labelCookiesCount
            // 
            this.labelCookiesCount.BackColor = System.Drawing.Color.Transparent;
            this.labelCookiesCount.Location = new System.Drawing.Point(458, 32);
            this.labelCookiesCount.Name = "labelCookiesCount";
            this.labelCookiesCount.Size = new System.Drawing.Size(168, 13);
            this.labelCookiesCount.TabIndex = 17;
            this.labelCookiesCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // buttonCookiesFiles
            // 
            this.buttonCookiesFiles.Location = new System.Drawing.Point(147, 20);
            this.buttonCookiesFiles.Name = "buttonCookiesFiles";
            this.buttonCookiesFiles.Size = new System.Drawing.Size(108, 37);
            this.buttonCookiesFiles.TabIndex = 13;
            this.buttonCookiesFiles.Text = "Show Cookies files";
            this.buttonCookiesFiles.UseVisualStyleBackColor = true;
            this.buttonCookiesFiles.Click += new System.EventHandler(this.buttonCookiesFiles_Click);
            // 
            // listViewCookies
            // 
            this.listViewCookies.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewCookies.CheckBoxes = true;
            this.listViewCookies.Location = new System.Drawing.Point(18, 75);
            this.listViewCookies.Name = "listViewCookies";
            this.listViewCookies.Size = new System.Drawing.Size(802, 226);
            this.listViewCookies.TabIndex = 12;
            this.listViewCookies.UseCompatibleStateImageBehavior = false;
            // 
            // buttonCookiesIndexDat
            // 
            this.buttonCookiesIndexDat.Location = new System.Drawing.Point(18, 20);
            this.buttonCookiesIndexDat.Name = "buttonCookiesIndexDat";
            this.buttonCookiesIndexDat.Size = new System.Drawing.Size(108, 37);
            this.buttonCookiesIndexDat.TabIndex = 11;
            this.buttonCookiesIndexDat.Text = "Show Index.dat";
            this.buttonCookiesIndexDat.UseVisualStyleBackColor = true;
            this.buttonCookiesIndexDat.Click += new System.EventHandler(this.buttonCookiesIndexDat_Click);
            // 
            // tabPageHistory
            // 
            this.tabPageHistory.BackColor = System.Drawing.Color.White;
            this.tabPageHistory.Controls.Add(this.buttonStoreHistoryURL);
            this.tabPageHistory.Controls.Add(this.buttonDeleteHistoryIndexDat);
            this.tabPageHistory.Controls.Add(this.checkBoxHistoryOther);
            this.tabPageHistory.Controls.Add(this.checkBoxHistoryImage);
            this.tabPageHistory.Controls.Add(this.checkBoxHistoryLink);
            this.tabPageHistory.Controls.Add(this.checkBoxHistoryAll);
            this.tabPageHistory.Controls.Add(this.labelHistoryCount);
            this.tabPageHistory.Controls.Add(this.listViewHistory);
            this.tabPageHistory.Controls.Add(this.buttonHistory);
            this.tabPageHistory.Location = new System.Drawing.Point(4, 22);
            this.tabPageHistory.Name = "tabPageHistory";
            this.tabPageHistory.Size = new System.Drawing.Size(840, 383);
            this.tabPageHistory.TabIndex = 2;
            this.tabPageHistory.Text = "History (Autofill)";
            this.tabPageHistory.UseVisualStyleBackColor = true;
            // 
            // buttonStoreHistoryURL
            // 
            this.buttonStoreHistoryURL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonStoreHistoryURL.Location = new System.Drawing.Point(18, 338);
            this.buttonStoreHistoryURL.Name = "buttonStoreHistoryURL";
            this.buttonStoreHistoryURL.Size = new System.Drawing.Size(108, 37);
            this.buttonStoreHistoryURL.TabIndex = 26;
            this.buttonStoreHistoryURL.Text = "Store selected";
            this.buttonStoreHistoryURL.UseVisualStyleBackColor = true;
            this.buttonStoreHistoryURL.Click += new System.EventHandler(this.buttonStoreHistoryURL_Click);
            // 
            // buttonDeleteHistoryIndexDat
            // 
            this.buttonDeleteHistoryIndexDat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonDeleteHistoryIndexDat.Location = new System.Drawing.Point(155, 338);
            this.buttonDeleteHistoryIndexDat.Name = "buttonDeleteHistoryIndexDat";
            this.buttonDeleteHistoryIndexDat.Size = new System.Drawing.Size(108, 37);
            this.buttonDeleteHistoryIndexDat.TabIndex = 25;
            this.buttonDeleteHistoryIndexDat.Text = "Delete on reboot";
            this.buttonDeleteHistoryIndexDat.UseVisualStyleBackColor = true;
            this.buttonDeleteHistoryIndexDat.Click += new System.EventHandler(this.buttonDeleteHistoryIndexdat_Click);
            // 
            // checkBoxHistoryOther
            // 
            this.checkBoxHistoryOther.AutoSize = true;
            this.checkBoxHistoryOther.Location = new System.Drawing.Point(346, 43);
            this.checkBoxHistoryOther.Name = "checkBoxHistoryOther";
            this.checkBoxHistoryOther.Size = new System.Drawing.Size(57, 17);
            this.checkBoxHistoryOther.TabIndex = 24;
            this.checkBoxHistoryOther.Text = "Others";
            this.checkBoxHistoryOther.UseVisualStyleBackColor = true;
            this.checkBoxHistoryOther.Click += new System.EventHandler(this.checkBoxHistoryOther_Click);
            // 
            // checkBoxHistoryImage
            // 
            this.checkBoxHistoryImage.AutoSize = true;
            this.checkBoxHistoryImage.Location = new System.Drawing.Point(246, 43);
            this.checkBoxHistoryImage.Name = "checkBoxHistoryImage";
            this.checkBoxHistoryImage.Size = new System.Drawing.Size(60, 17);
            this.checkBoxHistoryImage.TabIndex = 23;
            this.checkBoxHistoryImage.Text = "Images";
            this.checkBoxHistoryImage.UseVisualStyleBackColor = true;
            this.checkBoxHistoryImage.Click += new System.EventHandler(this.checkBoxHistoryImage_Click);
            // 
            // checkBoxHistoryLink
            // 
            this.checkBoxHistoryLink.AutoSize = true;
            this.checkBoxHistoryLink.Location = new System.Drawing.Point(155, 43);
            this.checkBoxHistoryLink.Name = "checkBoxHistoryLink";
            this.checkBoxHistoryLink.Size = new System.Drawing.Size(51, 17);
            this.checkBoxHistoryLink.TabIndex = 22;
            this.checkBoxHistoryLink.Text = "Links";
            this.checkBoxHistoryLink.UseVisualStyleBackColor = true;
            this.checkBoxHistoryLink.Click += new System.EventHandler(this.checkBoxHistoryLink_Click);
            // 
            // checkBoxHistoryAll
            // 
            this.checkBoxHistoryAll.AutoSize = true;
            this.checkBoxHistoryAll.Location = new System.Drawing.Point(155, 20);
            this.checkBoxHistoryAll.Name = "checkBoxHistoryAll";
            this.checkBoxHistoryAll.Size = new System.Drawing.Size(67, 17);
            this.checkBoxHistoryAll.TabIndex = 21;
            this.checkBoxHistoryAll.Text = "All URLs";
            this.checkBoxHistoryAll.UseVisualStyleBackColor = true;
            this.checkBoxHistoryAll.Click += new System.EventHandler(this.checkBoxHistoryAll_Click);
            // 
            // labelHistoryCount
            // 
            this.labelHistoryCount.BackColor = System.Drawing.Color.Transparent;
            this.labelHistoryCount.Location = new System.Drawing.Point(516, 32);
            this.labelHistoryCount.Name = "labelHistoryCount";
            this.labelHistoryCount.Size = new System.Drawing.Size(110, 13);
            this.labelHistoryCount.TabIndex = 17;
            this.labelHistoryCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // listViewHistory
            // 
            this.listViewHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewHistory.CheckBoxes = true;
            this.listViewHistory.Location = new System.Drawing.Point(18, 75);
            this.listViewHistory.Name = "listViewHistory";
            this.listViewHistory.Size = new System.Drawing.Size(802, 257);
            this.listViewHistory.TabIndex = 11;
            this.listViewHistory.UseCompatibleStateImageBehavior = false;
            // 
            // buttonHistory
            // 
            this.buttonHistory.Location = new System.Drawing.Point(18, 20);
            this.buttonHistory.Name = "buttonHistory";
            this.buttonHistory.Size = new System.Drawing.Size(108, 37);
            this.buttonHistory.TabIndex = 0;
            this.buttonHistory.Text = "Show History";
            this.buttonHistory.UseVisualStyleBackColor = true;
            this.buttonHistory.Click += new System.EventHandler(this.buttonHistory_Click);
            // 
            // tabPageIndex
            // 
            this.tabPageIndex.BackColor = System.Drawing.Color.White;
            this.tabPageIndex.Controls.Add(this.panel2);
            this.tabPageIndex.Controls.Add(this.buttonStoreCacheURL);
            this.tabPageIndex.Controls.Add(this.buttonDeleteCacheIndexDat);
            this.tabPageIndex.Controls.Add(this.checkBoxOther);
            this.tabPageIndex.Controls.Add(this.checkBoxImage);
            this.tabPageIndex.Controls.Add(this.checkBoxLink);
            this.tabPageIndex.Controls.Add(this.checkBoxAll);
            this.tabPageIndex.Controls.Add(this.labelCount);
            this.tabPageIndex.Controls.Add(this.listViewIndexDat);
            this.tabPageIndex.Controls.Add(this.buttonCacheIndexDat);
            this.tabPageIndex.Location = new System.Drawing.Point(4, 22);
            this.tabPageIndex.Name = "tabPageIndex";
            this.tabPageIndex.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageIndex.Size = new System.Drawing.Size(840, 383);
            this.tabPageIndex.TabIndex = 1;
            this.tabPageIndex.Text = "Cache";
            this.tabPageIndex.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel2.BackColor = System.Drawing.Color.Snow;
            this.panel2.Controls.Add(this.labelCacheFiles);
            this.panel2.Controls.Add(this.buttonDeleteCache);
            this.panel2.Location = new System.Drawing.Point(165, 300);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(328, 54);
            this.panel2.TabIndex = 25;
            // 
            // labelCacheFiles
            // 
            this.labelCacheFiles.Location = new System.Drawing.Point(17, 20);
            this.labelCacheFiles.Name = "labelCacheFiles";
            this.labelCacheFiles.Size = new System.Drawing.Size(178, 17);
            this.labelCacheFiles.TabIndex = 24;
            this.labelCacheFiles.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // buttonDeleteCache
            // 
            this.buttonDeleteCache.Location = new System.Drawing.Point(210, 8);
            this.buttonDeleteCache.Name = "buttonDeleteCache";
            this.buttonDeleteCache.Size = new System.Drawing.Size(108, 37);
            this.buttonDeleteCache.TabIndex = 23;
            this.buttonDeleteCache.Text = "Delete cache files";
            this.buttonDeleteCache.UseVisualStyleBackColor = true;
            this.buttonDeleteCache.Click += new System.EventHandler(this.buttonDeleteCache_Click);
            // 
            // buttonStoreCacheURL
            // 
            this.buttonStoreCacheURL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonStoreCacheURL.Location = new System.Drawing.Point(18, 308);
            this.buttonStoreCacheURL.Name = "buttonStoreCacheURL";
            this.buttonStoreCacheURL.Size = new System.Drawing.Size(108, 37);
            this.buttonStoreCacheURL.TabIndex = 22;
            this.buttonStoreCacheURL.Text = "Store selected";
            this.buttonStoreCacheURL.UseVisualStyleBackColor = true;
            this.buttonStoreCacheURL.Click += new System.EventHandler(this.buttonStoreIndexURL_Click);
            // 
            // buttonDeleteCacheIndexDat
            // 
            this.buttonDeleteCacheIndexDat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonDeleteCacheIndexDat.Location = new System.Drawing.Point(518, 308);
            this.buttonDeleteCacheIndexDat.Name = "buttonDeleteCacheIndexDat";
            this.buttonDeleteCacheIndexDat.Size = new System.Drawing.Size(108, 37);
            this.buttonDeleteCacheIndexDat.TabIndex = 21;
            this.buttonDeleteCacheIndexDat.Text = "Delete on reboot";
            this.buttonDeleteCacheIndexDat.UseVisualStyleBackColor = true;
            this.buttonDeleteCacheIndexDat.Click += new System.EventHandler(this.buttonDeleteIndexDat_Click);
            // 
            // checkBoxOther
            // 
            this.checkBoxOther.AutoSize = true;
            this.checkBoxOther.Location = new System.Drawing.Point(346, 43);
            this.checkBoxOther.Name = "checkBoxOther";
            this.checkBoxOther.Size = new System.Drawing.Size(57, 17);
            this.checkBoxOther.TabIndex = 20;
            this.checkBoxOther.Text = "Others";
            this.checkBoxOther.UseVisualStyleBackColor = true;
            this.checkBoxOther.Click += new System.EventHandler(this.checkBoxOther_Click);
            // 
            // checkBoxImage
            // 
            this.checkBoxImage.AutoSize = true;
            this.checkBoxImage.Location = new System.Drawing.Point(246, 43);
            this.checkBoxImage.Name = "checkBoxImage";
            this.checkBoxImage.Size = new System.Drawing.Size(60, 17);
            this.checkBoxImage.TabIndex = 19;
            this.checkBoxImage.Text = "Images";
            this.checkBoxImage.UseVisualStyleBackColor = true;
            this.checkBoxImage.Click += new System.EventHandler(this.checkBoxImage_Click);
            // 
            // checkBoxLink
            // 
            this.checkBoxLink.AutoSize = true;
            this.checkBoxLink.Location = new System.Drawing.Point(155, 43);
            this.checkBoxLink.Name = "checkBoxLink";
            this.checkBoxLink.Size = new System.Drawing.Size(51, 17);
            this.checkBoxLink.TabIndex = 18;
            this.checkBoxLink.Text = "Links";
            this.checkBoxLink.UseVisualStyleBackColor = true;
            this.checkBoxLink.Click += new System.EventHandler(this.checkBoxLink_Click);
            // 
            // checkBoxAll
            // 
            this.checkBoxAll.AutoSize = true;
            this.checkBoxAll.Location = new System.Drawing.Point(155, 20);
            this.checkBoxAll.Name = "checkBoxAll";
            this.checkBoxAll.Size = new System.Drawing.Size(67, 17);
            this.checkBoxAll.TabIndex = 17;
            this.checkBoxAll.Text = "All URLs";
            this.checkBoxAll.UseVisualStyleBackColor = true;
            this.checkBoxAll.Click += new System.EventHandler(this.checkBoxAll_Click);
            // 
            // labelCount
            // 
            this.labelCount.BackColor = System.Drawing.Color.Transparent;
            this.labelCount.Location = new System.Drawing.Point(516, 32);
            this.labelCount.Name = "labelCount";
            this.labelCount.Size = new System.Drawing.Size(110, 13);
            this.labelCount.TabIndex = 16;
            this.labelCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // listViewIndexDat
            // 
            this.listViewIndexDat.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewIndexDat.CheckBoxes = true;
            this.listViewIndexDat.Location = new System.Drawing.Point(18, 77);
            this.listViewIndexDat.Name = "listViewIndexDat";
            this.listViewIndexDat.Size = new System.Drawing.Size(800, 206);
            this.listViewIndexDat.TabIndex = 10;
            this.listViewIndexDat.UseCompatibleStateImageBehavior = false;
            // 
            // buttonCacheIndexDat
            // 
            this.buttonCacheIndexDat.Location = new System.Drawing.Point(18, 20);
            this.buttonCacheIndexDat.Name = "buttonCacheIndexDat";
            this.buttonCacheIndexDat.Size = new System.Drawing.Size(108, 37);
            this.buttonCacheIndexDat.TabIndex = 0;
            this.buttonCacheIndexDat.Text = "Show Index.dat";
            this.buttonCacheIndexDat.UseVisualStyleBackColor = true;
            this.buttonCacheIndexDat.Click += new System.EventHandler(this.buttonIndexDat_Click);
            // 
            // tabPageURLHistory
            // 
            this.tabPageURLHistory.BackColor = System.Drawing.Color.White;
            this.tabPageURLHistory.Controls.Add(this.listViewURL);
            this.tabPageURLHistory.Controls.Add(this.radioButtonDeselectAll);
            this.tabPageURLHistory.Controls.Add(this.labelActualHistory);
            this.tabPageURLHistory.Controls.Add(this.radioButtonSelectAll);
            this.tabPageURLHistory.Controls.Add(this.buttonDeleteMyList);
            this.tabPageURLHistory.Controls.Add(this.buttonStore);
            this.tabPageURLHistory.Controls.Add(this.buttonDelete);
            this.tabPageURLHistory.Controls.Add(this.buttonRestore);
            this.tabPageURLHistory.Controls.Add(this.radioButtonDeselect);
            this.tabPageURLHistory.Controls.Add(this.radioButtonSelect);
            this.tabPageURLHistory.Controls.Add(this.labelHistoryItems);
            this.tabPageURLHistory.Controls.Add(this.labelPersonalItems);
            this.tabPageURLHistory.Controls.Add(this.labelMyList);
            this.tabPageURLHistory.Controls.Add(this.listViewMyListURL);
            this.tabPageURLHistory.Location = new System.Drawing.Point(4, 22);
            this.tabPageURLHistory.Name = "tabPageURLHistory";
            this.tabPageURLHistory.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageURLHistory.Size = new System.Drawing.Size(840, 383);
            this.tabPageURLHistory.TabIndex = 0;
            this.tabPageURLHistory.Text = "Browser's URLs history";
            this.tabPageURLHistory.UseVisualStyleBackColor = true;
            // 
            // listViewURL
            // 
            this.listViewURL.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewURL.CheckBoxes = true;
            this.listViewURL.GridLines = true;
            this.listViewURL.Location = new System.Drawing.Point(18, 27);
            this.listViewURL.Name = "listViewURL";
            this.listViewURL.Size = new System.Drawing.Size(806, 95);
            this.listViewURL.TabIndex = 9;
            this.listViewURL.UseCompatibleStateImageBehavior = false;
            // 
            // radioButtonDeselectAll
            // 
            this.radioButtonDeselectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonDeselectAll.AutoSize = true;
            this.radioButtonDeselectAll.Location = new System.Drawing.Point(519, 137);
            this.radioButtonDeselectAll.Name = "radioButtonDeselectAll";
            this.radioButtonDeselectAll.Size = new System.Drawing.Size(80, 17);
            this.radioButtonDeselectAll.TabIndex = 11;
            this.radioButtonDeselectAll.TabStop = true;
            this.radioButtonDeselectAll.Text = "Deselect all";
            this.radioButtonDeselectAll.UseVisualStyleBackColor = true;
            this.radioButtonDeselectAll.Click += new System.EventHandler(this.radioButtonDeselectAll_Click);
            // 
            // labelActualHistory
            // 
            this.labelActualHistory.AutoSize = true;
            this.labelActualHistory.BackColor = System.Drawing.Color.Transparent;
            this.labelActualHistory.Location = new System.Drawing.Point(19, 8);
            this.labelActualHistory.Name = "labelActualHistory";
            this.labelActualHistory.Size = new System.Drawing.Size(142, 13);
            this.labelActualHistory.TabIndex = 14;
            this.labelActualHistory.Text = "Actual browser's URL history";
            // 
            // radioButtonSelectAll
            // 
            this.radioButtonSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonSelectAll.AutoSize = true;
            this.radioButtonSelectAll.Location = new System.Drawing.Point(441, 137);
            this.radioButtonSelectAll.Name = "radioButtonSelectAll";
            this.radioButtonSelectAll.Size = new System.Drawing.Size(68, 17);
            this.radioButtonSelectAll.TabIndex = 10;
            this.radioButtonSelectAll.TabStop = true;
            this.radioButtonSelectAll.Text = "Select all";
            this.radioButtonSelectAll.UseVisualStyleBackColor = true;
            this.radioButtonSelectAll.Click += new System.EventHandler(this.radioButtonSelectAll_Click);
            // 
            // buttonDeleteMyList
            // 
            this.buttonDeleteMyList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDeleteMyList.Location = new System.Drawing.Point(722, 332);
            this.buttonDeleteMyList.Name = "buttonDeleteMyList";
            this.buttonDeleteMyList.Size = new System.Drawing.Size(102, 34);
            this.buttonDeleteMyList.TabIndex = 23;
            this.buttonDeleteMyList.Text = "Delete selected";
            this.buttonDeleteMyList.UseVisualStyleBackColor = true;
            this.buttonDeleteMyList.Click += new System.EventHandler(this.buttonDeleteMyList_Click);
            // 
            // buttonStore
            // 
            this.buttonStore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonStore.Location = new System.Drawing.Point(614, 128);
            this.buttonStore.Name = "buttonStore";
            this.buttonStore.Size = new System.Drawing.Size(102, 34);
            this.buttonStore.TabIndex = 13;
            this.buttonStore.Text = "Store selected";
            this.buttonStore.UseVisualStyleBackColor = true;
            this.buttonStore.Click += new System.EventHandler(this.buttonStore_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDelete.Location = new System.Drawing.Point(722, 128);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(102, 34);
            this.buttonDelete.TabIndex = 12;
            this.buttonDelete.Text = "Delete selected";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonRestore
            // 
            this.buttonRestore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRestore.Location = new System.Drawing.Point(614, 332);
            this.buttonRestore.Name = "buttonRestore";
            this.buttonRestore.Size = new System.Drawing.Size(102, 34);
            this.buttonRestore.TabIndex = 22;
            this.buttonRestore.Text = "Restore selected";
            this.buttonRestore.UseVisualStyleBackColor = true;
            this.buttonRestore.Click += new System.EventHandler(this.buttonRestore_Click);
            // 
            // radioButtonDeselect
            // 
            this.radioButtonDeselect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonDeselect.AutoSize = true;
            this.radioButtonDeselect.Location = new System.Drawing.Point(519, 341);
            this.radioButtonDeselect.Name = "radioButtonDeselect";
            this.radioButtonDeselect.Size = new System.Drawing.Size(80, 17);
            this.radioButtonDeselect.TabIndex = 21;
            this.radioButtonDeselect.TabStop = true;
            this.radioButtonDeselect.Text = "Deselect all";
            this.radioButtonDeselect.UseVisualStyleBackColor = true;
            this.radioButtonDeselect.Click += new System.EventHandler(this.radioButtonDeselect_Click);
            // 
            // radioButtonSelect
            // 
            this.radioButtonSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonSelect.AutoSize = true;
            this.radioButtonSelect.Location = new System.Drawing.Point(441, 341);
            this.radioButtonSelect.Name = "radioButtonSelect";
            this.radioButtonSelect.Size = new System.Drawing.Size(68, 17);
            this.radioButtonSelect.TabIndex = 20;
            this.radioButtonSelect.TabStop = true;
            this.radioButtonSelect.Text = "Select all";
            this.radioButtonSelect.UseVisualStyleBackColor = true;
            this.radioButtonSelect.Click += new System.EventHandler(this.radioButtonSelect_Click);
            // 
            // labelHistoryItems
            // 
            this.labelHistoryItems.BackColor = System.Drawing.Color.Transparent;
            this.labelHistoryItems.Location = new System.Drawing.Point(203, 8);
            this.labelHistoryItems.Name = "labelHistoryItems";
            this.labelHistoryItems.Size = new System.Drawing.Size(110, 13);
            this.labelHistoryItems.TabIndex = 15;
            this.labelHistoryItems.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelPersonalItems
            // 
            this.labelPersonalItems.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelPersonalItems.Location = new System.Drawing.Point(203, 179);
            this.labelPersonalItems.Name = "labelPersonalItems";
            this.labelPersonalItems.Size = new System.Drawing.Size(110, 13);
            this.labelPersonalItems.TabIndex = 19;
            this.labelPersonalItems.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelMyList
            // 
            this.labelMyList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelMyList.AutoSize = true;
            this.labelMyList.Location = new System.Drawing.Point(18, 179);
            this.labelMyList.Name = "labelMyList";
            this.labelMyList.Size = new System.Drawing.Size(104, 13);
            this.labelMyList.TabIndex = 18;
            this.labelMyList.Text = "My personal URL list";
            // 
            // listViewMyListURL
            // 
            this.listViewMyListURL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewMyListURL.CheckBoxes = true;
            this.listViewMyListURL.Location = new System.Drawing.Point(18, 200);
            this.listViewMyListURL.Name = "listViewMyListURL";
            this.listViewMyListURL.Size = new System.Drawing.Size(806, 126);
            this.listViewMyListURL.TabIndex = 17;
            this.listViewMyListURL.UseCompatibleStateImageBehavior = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageURLHistory);
            this.tabControl1.Controls.Add(this.tabPageIndex);
            this.tabControl1.Controls.Add(this.tabPageHistory);
            this.tabControl1.Controls.Add(this.tabPageCookies);
            this.tabControl1.Controls.Add(this.tabRecent);
            this.tabControl1.Controls.Add(this.tabPageDeleteAll);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.ItemSize = new System.Drawing.Size(120, 18);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(848, 409);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(822, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(20, 18);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // IERecordsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(848, 409);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "IERecordsForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "What IE Records About You";
            this.Load += new System.EventHandler(this.IERecordsForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IERecordsForm_FormClosing);
            this.tabPageDeleteAll.ResumeLayout(false);
            this.tabPageDeleteAll.PerformLayout();
            this.tabRecent.ResumeLayout(false);
            this.tabRecent.PerformLayout();
            this.tabPageCookies.ResumeLayout(false);
            this.tabPageCookies.PerformLayout();
            this.tabPageHistory.ResumeLayout(false);
            this.tabPageHistory.PerformLayout();
            this.tabPageIndex.ResumeLayout(false);
            this.tabPageIndex.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.tabPageURLHistory.ResumeLayout(false);
            this.tabPageURLHistory.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// The order of the calls below matters. Each Set* method must create the columns before
        /// the matching fill method reads Columns[0] and Columns[1], and GetHistory must fill
        /// historylinks before FillListHistoryURL displays it.
        /// </summary>
        private void IERecordsForm_Load(object sender, System.EventArgs e)
        {
            // The TEMP folder holds the working copies of the cache and cookie index files.
            TempDir = System.Environment.GetEnvironmentVariable("TEMP");

            // The cache index and its files are expected under the Content.IE5 folder inside the
            // Internet cache folder.
            CacheDir = Environment.GetFolderPath(Environment.SpecialFolder.InternetCache) + @"\Content.IE5";
            // Path.Combine adds the separator, whereas the cookie path further down is built by
            // plain concatenation with a leading backslash. Both forms give the same kind of full
            // path.
            CacheIndexDat            = Path.Combine(CacheDir, @"index.dat");
            CacheIndexDatCopy        = Path.Combine(TempDir, @"cacheindex.dat");

            HistDir                  = Environment.GetFolderPath(Environment.SpecialFolder.History);

            CookiesDir               = Environment.GetFolderPath(Environment.SpecialFolder.Cookies);
            // This is the same folder as CookiesDir with index.dat appended, for example a Cookies
            // folder path followed by \index.dat.
            CookieIndexDat           = Environment.GetFolderPath(Environment.SpecialFolder.Cookies) + @"\index.dat";
            CookieIndexDatCopy       = Path.Combine(TempDir, "cookieindex.dat");

            // Only .lnk files directly in this folder are listed and deleted by the Recent and
            // Delete all code.
            RecentDir                = Environment.GetFolderPath(Environment.SpecialFolder.Recent);

            // The personal list file sits in the parent folder of the application's startup
            // folder, not in the startup folder itself.
            MyURLList = Path.GetDirectoryName(Application.StartupPath) + @"\urls.txt";

            // Both "Deselect all" buttons start checked, so the radio pairs begin in a defined
            // state.
            radioButtonDeselectAll.Checked = true;
            SetListViewURL();
            // GetHistory may create the TypedURLs key when it is missing, so opening the form can
            // write to the registry even when the user deletes nothing.
            GetHistory();
            FillListHistoryURL();
            radioButtonDeselect.Checked = true;
            // Like SetListViewURL, this adds columns without clearing them first, so it is called
            // only once, here.
            SetListViewMyURL();
            GetListMyURL();

            // The filter and store controls stay disabled until an index.dat has been read. Before
            // that, the link collections they read from are not filled for this page.
            buttonStoreCacheURL.Enabled = false;
            checkBoxLink.Enabled  = false;
            checkBoxAll.Enabled   = false;
            checkBoxImage.Enabled = false;
            checkBoxOther.Enabled = false;
            // All "Delete all" options start checked, so a single click deletes every category.
            checkBoxAllCacheIndexDat.Checked = true;
            checkBoxAllCacheFiles.Checked = true;

            buttonStoreHistoryURL.Enabled = false;
            checkBoxHistoryLink.Enabled  = false;
            checkBoxHistoryAll.Enabled   = false;
            checkBoxHistoryImage.Enabled = false;
            checkBoxHistoryOther.Enabled = false;
            checkBoxAllHistoryURL.Checked = true;
            checkBoxAllHistoryIndexDat.Checked = true;
                
            // Only the file-view controls are disabled. buttonDeleteCookiesIndexDat stays enabled
            // from the start, matching the state SetControlsEnabled(false) produces for the
            // index.dat view.
            buttonStoreCookiesURL.Enabled = false;
            buttonDeleteCookies.Enabled = false;
            radioButtonSelectCookies.Enabled = false;
            radioButtonDeselectCookies.Enabled = false;
            checkBoxAllCookieIndexDat.Checked = true;
            checkBoxAllCookieFiles.Checked = true;

            // These three controls are enabled only in buttonRecent_Click. Refilling the list from
            // the Delete all run leaves them as they are.
            buttonDeleteRecent.Enabled        = false;
            radioButtonSelectRecent.Enabled   = false;
            radioButtonDeselectRecent.Enabled = false;
            checkBoxAllRecentFiles.Checked    = true;

            // The overall bar is shown only while a "Delete all" run is in progress.
            progressBarDeleteAll.Visible      = false;

            // Tooltips are set after all Enabled states, and ToolTip still shows its text for
            // disabled buttons only in limited cases, so the text is mainly seen once a page has
            // been loaded.
            SetTooltips();
        }

        /// <summary>
        /// Each copy is removed in its own try block, so a failure on the cache copy does not skip
        /// the cookie copy. Any exception falls back to MarkFileToDeleteOnReboot, and closing is
        /// never cancelled.
        /// </summary>
        private void IERecordsForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            try
            {
                if (File.Exists(CacheIndexDatCopy))
                { File.Delete(CacheIndexDatCopy); }
            }
            catch
            { Routines.MarkFileToDeleteOnReboot(CacheIndexDatCopy); }

            try
            {
                if (File.Exists(CookieIndexDatCopy))
                { File.Delete(CookieIndexDatCopy); }
            }
            catch
            { Routines.MarkFileToDeleteOnReboot(CookieIndexDatCopy); }
        }
        #region End History

        /// <summary>
        /// Columns are added without clearing first, which is correct only because Load calls this
        /// method exactly once. SetListViewRecent, SetListViewHistory and the other list setup
        /// methods clear their columns because they can run many times.
        /// </summary>
        private void SetListViewURL()
        {
            listViewURL.View = View.Details;
            listViewURL.CheckBoxes = true;
            listViewURL.FullRowSelect = true;
            listViewURL.GridLines = true;

            // A width of -2 sizes the column to its header text. The widths set just below replace
            // these values at once.
            listViewURL.Columns.Add("Number", -2, HorizontalAlignment.Left);
            listViewURL.Columns.Add("URL", -2, HorizontalAlignment.Left);
            listViewURL.Columns.Add("URL-Key", -2, HorizontalAlignment.Left);

            listViewURL.Columns[0].Width = 60;
            // The URL column fills the rest of the list width, for example 806 - 68 = 738.
            listViewURL.Columns[1].Width = listViewURL.Width - 68;
            // The URL-Key column has width 1 so it stays invisible while still holding the
            // registry value name.
            listViewURL.Columns[2].Width = 1;
        }

        /// <summary>
        /// Rebuilds the typed-URL list from historylinks, numbering rows 1..n in the order of the
        /// SortedList keys. The hidden third column keeps each value name for buttonDelete_Click.
        /// For example, 806 - 60 = 746 gives a URL column of 741, and with nine rows and a 17-pixel
        /// scrollbar it becomes 724.
        /// </summary>
        public void FillListHistoryURL()
        {
            listViewURL.Items.Clear();
            int count = 0;

            int tot = listViewURL.Width - listViewURL.Columns[0].Width;
            listViewURL.Columns[1].Width = tot - 5;
            ListViewItem li;

            foreach (histlink hl in historylinks.Values)
            {
                count++;
                li = new ListViewItem(count.ToString(), 0);
                li.Checked = false;
                li.SubItems.Add(hl.URL);
                // The value name goes into the hidden column, so row numbers and value names can
                // differ after a delete. For example, url1 and url3 are shown as rows 1 and 2.
                li.SubItems.Add(hl.ValueName);
                listViewURL.Items.Add(li);
            }

            labelHistoryItems.Text = count.ToString() + " URLs";

            // Beyond 8 rows a vertical scrollbar appears, so the URL column is narrowed by its
            // width to avoid a horizontal bar.
            if (count > 8)
            { listViewURL.Columns[1].Width = tot - SystemInformation.VerticalScrollBarWidth - 5; }
        }

        private void radioButtonSelectAll_Click(object sender, System.EventArgs e)
        {
            Routines.SetListViewChecks(listViewURL, true);
        }

        private void radioButtonDeselectAll_Click(object sender, System.EventArgs e)
        {
            Routines.SetListViewChecks(listViewURL, false);
        }

        /// <summary>
        /// Values are deleted by name, and then the registry is re-read and the list rebuilt. The
        /// remaining values keep their names: deleting url2 from url1..url3 leaves url1 and url3,
        /// which are shown as rows 1 and 2. Only buttonRestore_Click renumbers the names.
        /// </summary>
        private void buttonDelete_Click(object sender, System.EventArgs e)
        {
            RegistryKey key;
            foreach (ListViewItem item in listViewURL.Items)
            {
                if (item.Checked)
                {
                    // The key is opened once per checked item. If it is missing, the method
                    // returns before the list is refreshed, so entries deleted so far stay visible
                    // until the next reload.
                    using (key = Registry.CurrentUser.OpenSubKey(REG_URL, true))
                    {
                        if (key == null)
                        {
                            MessageBox.Show("The registry entry for " + REG_URL + " does not exist!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                        // The third column holds the registry value name (for example "url3"), not
                        // the URL text, so the value is deleted by its name.
                        key.DeleteValue(item.SubItems[2].Text);
                    }
                }
            }
            GetHistory();
            FillListHistoryURL();
        }

        /// <summary>
        /// The third argument matches the column that holds the URL in the source list: 1 for this
        /// list, the history and cache lists, and 2 for the cookie file view, where column 1 holds
        /// the file name.
        /// </summary>
        private void buttonStore_Click(object sender, System.EventArgs e)
        {
            Routines.StoreListViewToMyURLList(listViewURL, listViewMyListURL, 1);
            labelPersonalItems.Text = listViewMyListURL.Items.Count.ToString() + " URLs";
        }

        private void SetListViewMyURL()
        {
            listViewMyListURL.View = View.Details;
            listViewMyListURL.CheckBoxes = true;
            listViewMyListURL.FullRowSelect = true;
            listViewMyListURL.GridLines = true;

            listViewMyListURL.Columns.Add("Number", -2, HorizontalAlignment.Left);
            listViewMyListURL.Columns.Add("URL", -2, HorizontalAlignment.Left);

            listViewMyListURL.Columns[0].Width = 60;
            // The width is taken from listViewURL, not from this list. Both lists are 806 wide in
            // the designer.
            listViewMyListURL.Columns[1].Width = listViewURL.Width - 64;
        }

        /// <summary>
        /// A missing file gives an empty list and "0 URLs". When 8 rows or fewer are shown, the URL
        /// column keeps the width from SetListViewMyURL (806 - 64 = 742). Above 8 rows it becomes
        /// 806 - 60 - 3 - 19 = 724.
        /// </summary>
        private void GetListMyURL()
        {
            listViewMyListURL.Items.Clear();
            ArrayList doubleURLs = new ArrayList();
            doubleURLs.Clear();
            int count = 0;

            int tot = listViewMyListURL.Width - listViewMyListURL.Columns[0].Width - 3;

            if (File.Exists(MyURLList))
            {
                string line;
                // FileShare.Read lets other readers open the file while the list is loaded, but
                // blocks writers until the stream is closed.
                FileStream fs = new FileStream(MyURLList, FileMode.Open, FileAccess.Read, FileShare.Read);
                StreamReader reader = new StreamReader(fs, Encoding.Default);

                while ((line = reader.ReadLine()) != null)
                {
                    // Every line is listed and counted, including blank lines and repeats.
                    // doubleURLs collects the distinct lines but is not used for the display.
                    count++;
                    line = line.Trim();
                    if (!doubleURLs.Contains(line))
                    { doubleURLs.Add(line); }

                    ListViewItem li = new ListViewItem(count.ToString(), 0);
                    li.Checked = false;
                    li.SubItems.Add(line);
                    listViewMyListURL.Items.Add(li);
                }

                // Beyond 8 rows the URL column loses 19 pixels to make room for the scrollbar.
                if (count > 8)
                { listViewMyListURL.Columns[1].Width = tot - 19; }

                // Closing the reader also closes the underlying stream, so the fs.Close call that
                // follows has nothing left to release.
                reader.Close();
                fs.Close();
            }

            labelPersonalItems.Text = count.ToString() + " URLs";
        }

        private void radioButtonDeselect_Click(object sender, System.EventArgs e)
        {
            Routines.SetListViewChecks(listViewMyListURL, false);
        }

        private void radioButtonSelect_Click(object sender, System.EventArgs e)
        {
            Routines.SetListViewChecks(listViewMyListURL, true);
        }

        private void buttonRestore_Click(object sender, System.EventArgs e)
        {
            // The restore merges every URL currently in the history list with the checked entries
            // of the personal list. Duplicates are dropped by the trimmed text, and the first
            // occurrence keeps its place.
            ArrayList allURLs = new ArrayList();
            allURLs.Clear();

            string key;
            foreach (ListViewItem item in listViewURL.Items)
            {
                key = item.SubItems[1].Text.Trim();
                if (!allURLs.Contains(key))
                { allURLs.Add(key); }
            }

            foreach (ListViewItem item in listViewMyListURL.Items)
            {
                if (item.Checked)
                {
                    key = item.SubItems[1].Text.Trim();
                    if (!allURLs.Contains(key))
                    { allURLs.Add(key); }
                }
            }

            listViewURL.Items.Clear();

            int tot = listViewURL.Width - listViewURL.Columns[0].Width;
            listViewURL.Columns[1].Width = tot - 5;

            for (int i = 0; i < allURLs.Count; i++)
            {
                ListViewItem li = new ListViewItem((i+1).ToString(), 0);
                li.Checked = false;
                li.SubItems.Add(allURLs[i].ToString());
                // The hidden third column gets the value name that is written to the registry
                // further down, so a later "Delete selected" removes the right value.
                li.SubItems.Add("url" + (i+1).ToString());
                listViewURL.Items.Add(li);
            }

            labelHistoryItems.Text = listViewURL.Items.Count.ToString() + " URLs";

            if (listViewURL.Items.Count > 8)
            { listViewURL.Columns[1].Width = tot - SystemInformation.VerticalScrollBarWidth - 5; }

            // The browser's key is emptied first and then rewritten as url1..urlN in list order.
            // The stored value names therefore always match the numbers shown in the list, with no
            // gaps. A URL that appears in both lists is written only once, because allURLs holds
            // distinct trimmed texts.
            string urlvalue;
            RegistryKey delkey;
            using (delkey = Registry.CurrentUser.OpenSubKey(REG_URL, true))
            {
                if (delkey == null)
                {
                    MessageBox.Show("The registry entry for " + REG_URL + " does not exist!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // Every value under the key is removed, including empty values that GetHistory
                // skipped and that the list never showed. For example, 3 history URLs plus 2
                // checked personal URLs, one of them a duplicate, become url1..url4.
                string[] valueNames = delkey.GetValueNames();
                foreach (string valueName in valueNames)
                { delkey.DeleteValue(valueName); }

                int count = 1;
                foreach (ListViewItem item in listViewURL.Items)
                {
                    urlvalue = "url" + count.ToString();
                    delkey.SetValue(urlvalue, item.SubItems[1].Text.Trim(), RegistryValueKind.String);
                    count++;
                }
            }
            // Setting Checked does not raise the Click event these radio buttons are wired to, so
            // no handler runs. The rebuilt rows are already unchecked, and this line only brings
            // the radio pair in line with them.
            radioButtonDeselectAll.Checked = true;	
        }

        /// <summary>
        /// The items are copied into an ArrayList before the loop, so rows can be removed from the
        /// ListView while the copy is enumerated. When no row is checked, the file is left alone
        /// but the list is still reloaded from it.
        /// </summary>
        private void buttonDeleteMyList_Click(object sender, System.EventArgs e)
        {
            bool removed = false;
            foreach (ListViewItem item in new ArrayList(listViewMyListURL.Items))
            {
                if (item.Checked)
                {
                    listViewMyListURL.Items.Remove(item);
                    removed = true;}
                }
            if (removed)
            {
                // The file is deleted and rewritten from the rows that remain, so the file always
                // matches the list. It is then read back by GetListMyURL, which renumbers the
                // rows.
                if (File.Exists(MyURLList))
                { File.Delete(MyURLList); }

                // The file was just deleted, so Append creates a new file rather than adding to
                // the old one. FileShare.None keeps other processes out until the writer is
                // closed.
                FileStream fs = new FileStream(MyURLList, FileMode.Append, FileAccess.Write, FileShare.None);
                StreamWriter writer = new StreamWriter(fs, Encoding.Default);

                foreach (ListViewItem item in listViewMyListURL.Items)
                { writer.WriteLine(item.SubItems[1].Text.Trim()); }

                writer.Close();
                fs.Close();
            }
            GetListMyURL();
        }

        public void GetHistory()
        {
            // historylinks is static and is cleared here, so every caller sees only the current
            // registry contents. Its keys run 1..n in the order the value names are returned.
            historylinks.Clear();

            // This first open is read-only and only tests whether the key exists. The using block
            // releases the handle before the key is opened again.
            using (RegistryKey typedURLsKey = Registry.CurrentUser.OpenSubKey(REG_URL))
            {
                // When the TypedURLs key does not exist yet, it is created empty under the
                // Internet Explorer key, so the second open below can succeed. Only a missing
                // parent key stops the read with an error.
                if (typedURLsKey == null)
                {
                    using (RegistryKey explorerKey = Registry.CurrentUser.OpenSubKey(REG_URL_SHORT, true))
                    {

                        if (explorerKey == null)
                        {
                            MessageBox.Show("The registry entry for " + REG_URL_SHORT + " does not exist!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }

                        // CreateSubKey returns a key that is not kept here. The using block on
                        // explorerKey releases only the parent key.
                        explorerKey.CreateSubKey("TypedURLs", RegistryKeyPermissionCheck.ReadWriteSubTree);
                    }
                }
            }

            // The key is opened read-only, because GetHistory only reads. The delete and restore
            // handlers open their own writable handles.
            using (RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(REG_URL))
            {
                if (key == null)
                {
                    MessageBox.Show("The registry entry for " + REG_URL + " does not exist!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // No sorting is applied to the names, so the numbering follows the order the
                // registry returns them in.
                string[] valueNames = key.GetValueNames();
                int count = 0;
                object value;
                histlink li;
                string url;

                foreach (string valueName in valueNames)
                {
                    value = key.GetValue(valueName);
                    // Values that are null or empty are skipped and get no number. A key with
                    // values url1, url2 (empty), url3 gives two entries, numbered 1 and 2.
                    if (value != null)
                    {
                        // ToString turns any value kind into text, so a non-string value is listed
                        // by its text form rather than skipped.
                        url = value.ToString();
                        if (url.Length > 0)
                        {
                            li = new histlink();
                            count++;
                            li.URL = url;
                            li.ValueName = valueName;
                            historylinks.Add(count,li);
                        }
                    }
                }
            }
        }
        #endregion End History

        #region Recent list
        /// <summary>
        /// Every click rebuilds the columns and the rows from disk, so repeated clicks show the
        /// current folder contents without stacking columns.
        /// </summary>
        private void buttonRecent_Click(object sender, System.EventArgs e)
        {
            SetListViewRecent();
            FillListViewRecent();

            buttonDeleteRecent.Enabled = true;
            radioButtonSelectRecent.Enabled = true; radioButtonDeselectRecent.Enabled = true;
        }

        private void SetListViewRecent()
        {
            listViewRecent.Columns.Clear();
            listViewRecent.View = View.Details;
            listViewRecent.CheckBoxes = true;
            listViewRecent.FullRowSelect = true;
            listViewRecent.GridLines = true;

            listViewRecent.Columns.Add("Number", -2, HorizontalAlignment.Left);
            listViewRecent.Columns.Add("Link", -2, HorizontalAlignment.Left);

            listViewRecent.Columns[0].Width = 60;
            // The width is taken from listViewURL. FillListViewRecent then sets it again from this
            // list's own width.
            listViewRecent.Columns[1].Width = listViewURL.Width - 68;
        }

        private void FillListViewRecent()
        {
            // GetFiles without a search option looks only at the folder itself, so shortcuts in
            // subfolders of RecentDir are not listed.
            string[] RecentFiles = Directory.GetFiles(RecentDir, "*.lnk");

            listViewRecent.Items.Clear();
            int count = 0;
            listViewRecent.SuspendLayout();

            // For example, 801 - 60 = 741, so the Link column gets 736, or 736 minus the scrollbar
            // width above 21 rows.
            int tot = listViewRecent.Width - listViewRecent.Columns[0].Width;
            listViewRecent.Columns[1].Width = tot - 5;

            ListViewItem li;
            foreach (string rf in RecentFiles)
            {
                count++;
                li = new ListViewItem(count.ToString(), 0);
                li.Checked = false;
                li.SubItems.Add(Path.GetFileName(rf));
                listViewRecent.Items.Add(li);
            }

            listViewRecent.ResumeLayout();
            labelRecentCount.Text = count.ToString() + " links";

            // The larger list views get their scrollbar beyond 21 rows. The same limit is used for
            // the history, cookie and cache lists.
            if (count > 21)
            { listViewRecent.Columns[1].Width = tot - SystemInformation.VerticalScrollBarWidth - 5; }

            // This only resets the radio display, because setting Checked does not run the Click
            // handler. The new rows are already unchecked.
            radioButtonDeselectRecent.Checked = true;
        }

        private void radioButtonSelectRecent_Click(object sender, System.EventArgs e)
        {
            Routines.SetListViewChecks(listViewRecent, true);
        }

        private void radioButtonDeselectRecent_Click(object sender, System.EventArgs e)
        {
            Routines.SetListViewChecks(listViewRecent, false);
        }

        /// <summary>
        /// Each checked file is deleted on its own, and any exception is swallowed, so one locked
        /// shortcut does not stop the rest. The label is recounted from the rows that remain.
        /// </summary>
        private void buttonDeleteRecent_Click(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            foreach (ListViewItem item in new ArrayList(listViewRecent.Items))
            {
                if (item.Checked)
                {
                    try
                    {
                        // Only the file name is shown, so the path is rebuilt from RecentDir. A
                        // file that cannot be deleted stays in the list.
                        File.Delete(Path.Combine(RecentDir, item.SubItems[1].Text));
                        listViewRecent.Items.Remove(item);
                    }
                    catch
                    { }
                }
            }
            labelRecentCount.Text = listViewRecent.Items.Count.ToString() + " links";
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
        #endregion End Recent list

        #region History (Autofill)

        private void buttonHistory_Click(object sender, System.EventArgs e)
        {
            // The list is cleared first, so repeated clicks do not add the same index files twice.
            // DeleteHistoryIndexDat works on exactly this list, so that deletion only covers files
            // found by the last scan. The link lists are emptied too, as every file of the scan
            // adds to them.
            HistoryIndexFiles.Clear();
            Routines.ClearLinks();

            DirectoryInfo Hist = new DirectoryInfo(HistDir);
            DirectoryInfo[] HistDirs = Hist.GetDirectories();
            string hiFile;
            string paHist;
            foreach (DirectoryInfo di in HistDirs)
            {
                // History index files are searched in each subfolder of the history folder and in
                // one level below that. Deeper levels are not searched.
                paHist = HistDir + "\\" + di.Name;
                hiFile = Path.Combine(paHist, "index.dat");
                if (File.Exists(hiFile))
                { HistoryIndexFiles.Add(hiFile); }

                DirectoryInfo PaHist = new DirectoryInfo(paHist);
                DirectoryInfo[] PaHistDirs = PaHist.GetDirectories();
                string paHi;
                foreach (DirectoryInfo pd in PaHistDirs)
                {
                    paHi = paHist + "\\" + pd.Name;
                    hiFile = Path.Combine(paHi, "index.dat");
                    if (File.Exists(hiFile))
                    { HistoryIndexFiles.Add(hiFile); }
                }
            }

            // The columns are set up before the index files are read, and the list is filled only
            // after all files have been passed to Routines, so each refill shows the results of
            // every file found.
            SetListViewHistory();
            foreach (string ih in HistoryIndexFiles)
            { Routines.ReadIndexDat(ih, true); }

            // Each scan starts with only Links checked. These assignments do not raise Click, so
            // the list is filled by the explicit call below and not by a handler.
            checkBoxHistoryLink.Checked = true;
            checkBoxHistoryAll.Checked = false;
            checkBoxHistoryImage.Checked = false;
            checkBoxHistoryOther.Checked = false;
            FillListViewHistoryFiltered();

            checkBoxHistoryLink.Enabled = true;
            checkBoxHistoryAll.Enabled = true;
            checkBoxHistoryImage.Enabled = true;
            checkBoxHistoryOther.Enabled = true;
            buttonStoreHistoryURL.Enabled = true;

        }

        private void SetListViewHistory()
        {
            listViewHistory.Columns.Clear();
            listViewHistory.View = View.Details;
            listViewHistory.CheckBoxes = true;
            listViewHistory.FullRowSelect = true;
            listViewHistory.GridLines = true;

            listViewHistory.Columns.Add("Number", -2, HorizontalAlignment.Left);
            listViewHistory.Columns.Add("URL", -2, HorizontalAlignment.Left);

            listViewHistory.Columns[0].Width = 60;
            listViewHistory.Columns[1].Width = listViewHistory.Width - 68;
        }

        private void FillListViewHistoryFiltered()
        {
            // "All URLs" is turned off whenever a filter changes, and it is redrawn at once so it
            // does not stay checked while the list refills.
            checkBoxHistoryAll.Checked = false; checkBoxHistoryAll.Refresh();

            // Selecting all three categories shows the full link set instead of joining the three
            // category lists.
            if (checkBoxHistoryLink.Checked && checkBoxHistoryImage.Checked && checkBoxHistoryOther.Checked)
            {
                this.Cursor = Cursors.WaitCursor;
                FillListHistoryFull();
                this.Cursor = System.Windows.Forms.Cursors.Default;
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            listViewHistory.Items.Clear();
            // The count runs on across the checked categories, so the numbers continue. With 5
            // short links and 3 image links, the images are rows 6 to 8. When no category is
            // checked, the list is empty and the label reads "0 / N URLs".
            int count = 0;

            int tot = listViewHistory.Width - listViewHistory.Columns[0].Width;
            listViewHistory.Columns[1].Width = tot - 5;

            ListViewItem li;
            if (checkBoxHistoryLink.Checked)
            {
                foreach (string key in Routines.shortlinks.Keys)
                {
                    count++;
                    li = new ListViewItem(count.ToString(), 0);
                    li.Checked = false;
                    li.SubItems.Add(key);
                    listViewHistory.Items.Add(li);
                }
            }

            if (checkBoxHistoryImage.Checked)
            {
                foreach (string key in Routines.imagelinks.Keys)
                {
                    count++;
                    li = new ListViewItem(count.ToString(), 0);
                    li.Checked = false;
                    li.SubItems.Add(key);
                    listViewHistory.Items.Add(li);
                }
            }

            if (checkBoxHistoryOther.Checked)
            {
                foreach (string key in Routines.otherlinks.Keys)
                {
                    count++;
                    li = new ListViewItem(count.ToString(), 0);
                    li.Checked = false;
                    li.SubItems.Add(key);
                    listViewHistory.Items.Add(li);
                }
            }

            // The label shows the filtered count over the total, for example "12 / 40 URLs".
            labelHistoryCount.Text = count.ToString() + " / " + Routines.links.Count.ToString() + " URLs";

            if (count > 21)
            { listViewHistory.Columns[1].Width = tot - SystemInformation.VerticalScrollBarWidth - 5; }

            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Lists every key of Routines.links, so count equals the total and the label reads, for
        /// example, "40 / 40 URLs".
        /// </summary>
        private void FillListHistoryFull()
        {
            listViewHistory.Items.Clear();
            int count = 0;
            listViewHistory.SuspendLayout();

            int tot = listViewHistory.Width - listViewHistory.Columns[0].Width;
            listViewHistory.Columns[1].Width = tot - 5;

            ListViewItem li;
            foreach (string key in Routines.links.Keys)
            {
                count++;
                li = new ListViewItem(count.ToString(), 0);
                li.Checked = false;
                li.SubItems.Add(key);
                listViewHistory.Items.Add(li);
            }

            listViewHistory.ResumeLayout();
            labelHistoryCount.Text = count.ToString() + " / " + Routines.links.Count.ToString() + " URLs";

            if (count > 21)
            { listViewHistory.Columns[1].Width = tot - SystemInformation.VerticalScrollBarWidth - 5; }
        }

        /// <summary>
        /// Only checking "All URLs" acts. Unchecking it leaves the current rows in place. The
        /// category boxes are cleared by assignment, which raises no Click, so
        /// FillListViewHistoryFiltered does not run here.
        /// </summary>
        private void checkBoxHistoryAll_Click(object sender, System.EventArgs e)
        {
            if (checkBoxHistoryAll.Checked)
            {
                this.Cursor = Cursors.WaitCursor;
                checkBoxHistoryLink.Checked = false;
                checkBoxHistoryImage.Checked = false;
                checkBoxHistoryOther.Checked = false;

                checkBoxHistoryLink.Refresh();
                FillListHistoryFull();
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }
        
        /// <summary>
        /// All three category boxes call the same method, which reads the state of all three, so
        /// the order of clicks does not matter.
        /// </summary>
        private void checkBoxHistoryLink_Click(object sender, System.EventArgs e)
        {
            FillListViewHistoryFiltered();
        }
        private void checkBoxHistoryImage_Click(object sender, System.EventArgs e)
        {
            FillListViewHistoryFiltered();
        }
        private void checkBoxHistoryOther_Click(object sender, System.EventArgs e)
        { 
            FillListViewHistoryFiltered();
        }

        /// <summary>
        /// When no scan has run yet, HistoryIndexFiles is empty, and the message reports 0 marked
        /// and 0 deleted.
        /// </summary>
        private void buttonDeleteHistoryIndexdat_Click(object sender, System.EventArgs e)
        {
            int del, reboot;
            DeleteHistoryIndexDat(true, out del, out reboot);
        }

        /// <summary>
        /// The list is not cleared after deleting. File.Delete does not throw for a missing file,
        /// so paths from the last scan that no longer exist are counted in del again on a repeat
        /// call.
        /// </summary>
        private void DeleteHistoryIndexDat(bool output, out int del, out int reboot)
        {
            del = 0;
            reboot = 0;
            // Each file is deleted on its own. A failure marks that file for reboot and does not
            // stop the others. del + reboot always equals the number of files in the list.
            foreach (string indexFile in HistoryIndexFiles)
            {
                try
                {
                    File.Delete(indexFile);
                    del++;
                }
                catch
                {
                    Routines.MarkFileToDeleteOnReboot(indexFile);
                    reboot++;
                }
            }

            if (output)
            { MessageBox.Show(reboot.ToString() + " history file(s) of type 'index.dat' are marked to be deleted on next reboot,\n" + del.ToString() + " history file(s) of type 'index.dat' have been deleted immediately!",
                "Delete history index.dat file(s)", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); }
        }

        private void buttonStoreHistoryURL_Click(object sender, System.EventArgs e)
        {
            Routines.StoreListViewToMyURLList(listViewHistory, listViewMyListURL, 1);
            labelPersonalItems.Text = listViewMyListURL.Items.Count.ToString() + " URLs";
        }
        #endregion End History (Autofill)

        #region Delete all
        private void buttonAllDeleteAllSelectedFiles_Click(object sender, System.EventArgs e)
        {
            // The steps run in a fixed order: typed URLs, cache index, cache files, history index
            // files, cookie index, cookie files and recent links. Each step writes its result to
            // the matching labelDelete1..7.
            this.Cursor = Cursors.WaitCursor;
            progressBarDeleteAll.Visible = true;
            // Maximum is 6 because only the six file steps below call Increment. The typed-URL
            // step updates its label but does not advance the bar.
            progressBarDeleteAll.Maximum = 6;
            progressBarDeleteAll.Step = 1;
            progressBarDeleteAll.Value = 0;

            // Clearing all seven labels first means a step that fails part way does not leave text
            // from an earlier run beside it.
            labelDelete1.Text = labelDelete2.Text = labelDelete3.Text = labelDelete4.Text =
            labelDelete5.Text = labelDelete6.Text = labelDelete7.Text = "";

            int i;
            if (checkBoxAllHistoryURL.Checked)
            {
                // The history is re-read right before deleting, so the value names come from the
                // registry and not from a list that may be stale.
                GetHistory();
                i = 0;
                RegistryKey key;
                using (key = Registry.CurrentUser.OpenSubKey(REG_URL, true))
                {
                    if (key == null)
                    { MessageBox.Show("The registry entry for " + REG_URL + " does not exist!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand); }
                    else
                    {
                        foreach (histlink hl in historylinks.Values)
                        {
                            // Every value found by GetHistory is deleted by its name. Empty values
                            // were skipped there and remain in the key.
                            key.DeleteValue(hl.ValueName);
                            i++;
                        }
                    }
                }

                // This second GetHistory runs after the deletes, so the typed-URL tab is rebuilt
                // from what the registry still holds.
                GetHistory();
                FillListHistoryURL();

                labelDelete1.Text = i.ToString() + " history links deleted";
                labelDelete1.ForeColor = Color.DarkGreen;
            }
            else { SetLabelTextNoAction(labelDelete1); }

            // Update repaints the label right away. The handler does not return between steps, so
            // without it the text would only appear at the end of the run.
            labelDelete1.Update();

            // The cursor is set again before every step, because methods called in earlier steps,
            // such as DeleteAllCacheFiles and FillListViewHistoryFiltered, reset it to Default.
            this.Cursor = Cursors.WaitCursor;
            if (checkBoxAllCacheIndexDat.Checked)
            {
                // The returned number is shown through SetLabelText(Label, int), where 1 means
                // deleted and any other value is reported as marked for reboot.
                i = Routines.DeleteCacheIndexDat(CacheIndexDat, false);
                // The cache list is cleared only when the index file is really gone. A file that
                // was only marked for reboot still has its entries shown.
                if (!File.Exists(CacheIndexDat))
                { listViewIndexDat.Items.Clear(); }
                SetLabelText(labelDelete2, i);
            }
            else
            { SetLabelTextNoAction(labelDelete2); }
            progressBarDeleteAll.Increment(1);
            
            this.Cursor = Cursors.WaitCursor;
            if (checkBoxAllCacheFiles.Checked)
            {
                labelDelete3.Text = "Collecting cache files...";
                labelDelete3.ForeColor = Color.DarkGreen;

                int del, reboot;
                // The per-file bar is passed only here. The Cache tab's own button passes null, so
                // no progress is shown there.
                DeleteAllCacheFiles(false, out del, out reboot, progressBarDeleteFiles);
                SetLabelText(labelDelete3, del, reboot);
            }
            else
            { SetLabelTextNoAction(labelDelete3); }
            progressBarDeleteAll.Increment(1);

            this.Cursor = Cursors.WaitCursor;
            if (checkBoxAllHistoryIndexDat.Checked)
            {
                int del, reboot;
                // The history folders are scanned first, so their files are known even when the
                // history page was never shown.
                buttonHistory_Click(null, null);
                DeleteHistoryIndexDat(false, out del, out reboot);
                // The history page is re-scanned with a null sender so its list reflects the files
                // that remain after deletion.
                buttonHistory_Click(null, null);
                SetLabelText(labelDelete4, del, reboot);
            }
            else
            { SetLabelTextNoAction(labelDelete4); }
            progressBarDeleteAll.Increment(1);

            this.Cursor = Cursors.WaitCursor;
            if (checkBoxAllCookieIndexDat.Checked)
            {
                // The cookie index is deleted from its live path, not from the TEMP copy that
                // buttonCookiesIndexDat_Click parses.
                i = Routines.DeleteCacheIndexDat(CookieIndexDat, false);
                SetLabelText(labelDelete5, i);
            }
            else
            { SetLabelTextNoAction(labelDelete5); }
            progressBarDeleteAll.Increment(1);

            this.Cursor = Cursors.WaitCursor;
            if (checkBoxAllCookieFiles.Checked)
            {
                int del, reboot;
                // Only .txt files directly in the cookie folder are handled, the same set
                // buttonCookiesFiles_Click lists.
                string[] CookieFiles = Directory.GetFiles(CookiesDir, "*.txt");
                del = 0; reboot = 0;

                foreach (string cf in CookieFiles)
                {
                    // A return of 1 from Routines.DeleteCacheIndexDat is counted as an immediate
                    // delete. Any other result is counted as marked for reboot, matching
                    // SetLabelText(Label, int).
                    if (Routines.DeleteCacheIndexDat(cf, false) == 1)
                    { del++; }
                    else
                    { reboot++; }
                }
                // The cookie page is refilled from disk, which also switches it to the file view
                // and its controls.
                buttonCookiesFiles_Click(null, null);
                SetLabelText(labelDelete6, del, reboot);
            }
            else
            { SetLabelTextNoAction(labelDelete6); }
            progressBarDeleteAll.Increment(1);

            this.Cursor = Cursors.WaitCursor;
            if (checkBoxAllRecentFiles.Checked)
            {
                int del, reboot;
                string[] RecentFiles = Directory.GetFiles(RecentDir, "*.lnk");
                del = 0; reboot = 0;

                foreach (string rf in RecentFiles)
                {
                    if (Routines.DeleteCacheIndexDat(rf, false) == 1)
                    { del++; }
                    else
                    { reboot++; }
                }
                // The recent list is rebuilt even when that tab was never opened, but its delete
                // and select controls stay disabled until buttonRecent_Click runs.
                SetLabelText(labelDelete7, del, reboot);
                SetListViewRecent();
                FillListViewRecent();
            }
            else
            { SetLabelTextNoAction(labelDelete7); }
            progressBarDeleteAll.Increment(1);

            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Both counts can appear together, for example del 3 and reboot 2 gives "3 file(s) deleted
        /// 2 file(s) marked to be deleted on reboot". Zero for both gives "no file deleted".
        /// </summary>
        private void SetLabelText(Label lab, int del, int reboot)
        {
            lab.Text = "";
            if (del > 0)
            { lab.Text = del.ToString() + " file(s) deleted    ";}
            if (reboot > 0)
            { lab.Text = lab.Text + reboot.ToString() + " file(s) marked to be deleted on reboot";}
            if (del == 0 && reboot == 0)
            { lab.Text = "no file deleted";}
           
            lab.ForeColor = Color.DarkGreen;

            // Update forces the repaint at once, because these labels are set during a handler
            // that does not return between steps.
            lab.Update();
        }

        /// <summary>
        /// mode 1 means the file was deleted at once. Every other value is reported as delete on
        /// reboot.
        /// </summary>
        private void SetLabelText(Label lab, int mode)
        {
            if (mode == 1)
            { lab.Text = "file deleted"; }
            else
            { lab.Text = "file marked to be deleted on next reboot";}

            lab.ForeColor = Color.DarkGreen;

            lab.Update();
        }

        /// <summary>
        /// Dark red marks a step the user left unchecked, as opposed to the dark green results of
        /// steps that ran.
        /// </summary>
        private void SetLabelTextNoAction(Label lab)
        {
            lab.Text = "no action";
            lab.ForeColor = Color.DarkRed;

            lab.Update();
        }

        #endregion Delete all

        /// <summary>
        /// Only tabs 1 and 5 react. Switching to any other tab changes nothing, so their lists keep
        /// whatever they last showed.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int i = tabControl1.SelectedIndex;
            switch (i)
            {
                // Tab index 1 is the Cache page. The cache folder is scanned each time this page
                // is selected, so the size label is current. On a large cache this can take a
                // while, which is why the scan calls DoEvents.
                case 1: CollectCacheFiles(); break;
                
                // Tab index 5 is "Delete all". Leaving and re-entering it clears the previous
                // run's results and progress bars.
                case 5: progressBarDeleteAll.Visible = false;
                        progressBarDeleteAll.Value = 0;
                        labelDelete1.Text = labelDelete2.Text = labelDelete3.Text = labelDelete4.Text = labelDelete5.Text = labelDelete6.Text = labelDelete7.Text = "";
                        // DeleteAllCacheFiles already hides this bar when it finishes. Hiding it
                        // here also covers a tab switch made while it was still visible.
                        progressBarDeleteFiles.Visible = false;
                        break;
            }
        }

        private void pictureBox1_Click(object sender, System.EventArgs e)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();

            AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyTitleAttribute));
            string title = titleAttribute.Title;

            AssemblyDescriptionAttribute descriptionAttribute = (AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyDescriptionAttribute));
            string description = descriptionAttribute.Description;

            AssemblyFileVersionAttribute versionAttribute = (AssemblyFileVersionAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyFileVersionAttribute));
            string fileversion = versionAttribute.Version;

            AssemblyCompanyAttribute companyAttribute = (AssemblyCompanyAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCompanyAttribute));
            string company = companyAttribute.Company;

            AssemblyCopyrightAttribute copyrightAttribute = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute));
            string copyright = copyrightAttribute.Copyright;

            MessageBox.Show(title + "\n" +  description + "\n" + fileversion + "\n" + company + "\n" + copyright, "Your browser's secrets", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #region Cookies

        private void buttonCookiesIndexDat_Click(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // The cookie index is copied to TEMP and parsed from the copy, so the live file is
            // only touched by the copy. The copy is overwritten each time and removed when the
            // form closes.
            try
            { File.Copy(CookieIndexDat, CookieIndexDatCopy, true); }
            catch (IOException ex)
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // The view below reads Routines.links, the same collection the cache and history views
            // read, so what those pages show on their next refill depends on whatever it holds
            // then.
            Routines.ReadCookiesIndexDat(CookieIndexDatCopy);

            SetListViewCookiesIndexDat();
            // The rows get no Checked value, because SetListViewCookiesIndexDat turned checkboxes
            // off for this view.
            listViewCookies.Items.Clear();
            int count = 0;
            listViewCookies.SuspendLayout();

            int tot = listViewCookies.Width - listViewCookies.Columns[0].Width;
            listViewCookies.Columns[1].Width = tot - 5;

            ListViewItem li;
            foreach (string key in Routines.links.Keys)
            {
                count++;
                li = new ListViewItem(count.ToString(), 0);
                li.SubItems.Add(key);
                listViewCookies.Items.Add(li);
            }

            listViewCookies.ResumeLayout();
            labelCookiesCount.Text = count.ToString() + " Cookies in index.dat";

            if (count > 21)
            { listViewCookies.Columns[1].Width = tot - SystemInformation.VerticalScrollBarWidth - 5; }

            // The index.dat view has no checkboxes, so store, delete and select are turned off.
            // Only "Delete on reboot" stays available.
            SetControlsEnabled(false);

            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Each .txt file in the cookie folder becomes one row, with its number, file name, the URL
        /// taken from its third line and its full path.
        /// </summary>
        private void buttonCookiesFiles_Click(object sender, System.EventArgs e)
        {
            string[] Cookiefiles = Directory.GetFiles(CookiesDir, "*.txt");
            SetListViewCookies();

            // The third line of a cookie file is shown as its URL, with spaces and slashes trimmed
            // from both ends, for example " example.org/ " becomes "example.org".
            string trimChars = " /";

            listViewCookies.Items.Clear();
            int count = 0;
            listViewCookies.SuspendLayout();

            // The URL column takes what is left after the number and file columns. For example,
            // 802 - 60 - 250 - 5 = 487.
            int tot = listViewCookies.Width - listViewCookies.Columns[0].Width - listViewCookies.Columns[1].Width;
            listViewCookies.Columns[2].Width = tot - 5;

            string line;
            int i;
            ListViewItem li;

            foreach (string cf in Cookiefiles)
            {
                count++;
                // Each file is opened read-only with FileShare.Read, so a file held open for
                // writing by another process makes this constructor throw.
                FileStream fs = new FileStream(cf, FileMode.Open, FileAccess.Read, FileShare.Read);
                StreamReader reader = new StreamReader(fs, Encoding.Default);

                i = 0;
                while ((line = reader.ReadLine()) != null)
                {
                    i++;
                    // Reading stops after the third line. A file with fewer than three lines
                    // leaves line null when the loop ends, and the URL cell is then added from
                    // that null.
                    if (i == 3)
                    {
                        line = line.Trim().Trim(trimChars.ToCharArray());
                        break;
                    }
                }

                fs.Close();
                reader.Close();

                li = new ListViewItem(count.ToString(), 0);
                li.Checked = false;
                li.SubItems.Add(Path.GetFileName(cf));
                li.SubItems.Add(line);
                // The full path goes into the fourth column, which has zero width. Deleting uses
                // this path, not the file name shown in the second column.
                li.SubItems.Add(cf);
                listViewCookies.Items.Add(li);
            }

            listViewCookies.ResumeLayout();
            labelCookiesCount.Text = count.ToString() + " Cookie files";

            if (count > 21)
            { listViewCookies.Columns[2].Width = tot - SystemInformation.VerticalScrollBarWidth - 5; }


            // As in the other lists, this only sets the radio display, because the new rows are
            // already unchecked.
            radioButtonDeselectCookies.Checked = true;
            SetControlsEnabled(true);
        }

        /// <summary>
        /// The items are copied into an ArrayList, so rows can be removed during the loop. The path
        /// comes from the hidden fourth column, so files are found even though only names are
        /// shown.
        /// </summary>
        private void buttonDeleteCookies_Click(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            foreach (ListViewItem item in new ArrayList(listViewCookies.Items))
            {
                if (item.Checked)
                {
                    try
                    {
                        // Rows whose file cannot be deleted are kept, so the count shows what is
                        // still on disk.
                        File.Delete(item.SubItems[3].Text);
                        listViewCookies.Items.Remove(item);
                    }
                    catch
                    { }
                }
            }
            labelCookiesCount.Text = listViewCookies.Items.Count.ToString() + " Cookie files";
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        private void buttonDeleteCookiesIndexdat_Click(object sender, System.EventArgs e)
        {
            // The cookie index file is handed to the same routine as the cache index. Passing true
            // lets that routine report its result itself.
            Routines.DeleteCacheIndexDat(CookieIndexDat, true);
        }

        /// <summary>
        /// Column 2 is passed because in the cookie file view column 1 is the file name and column
        /// 2 is the URL read from the file.
        /// </summary>
        private void buttonStoreCookies_Click(object sender, System.EventArgs e)
        {
            Routines.StoreListViewToMyURLList(listViewCookies, listViewMyListURL, 2);
            labelPersonalItems.Text = listViewMyListURL.Items.Count.ToString() + " URLs";
        }

        /// <summary>
        /// Two columns and no checkboxes, so nothing in this view can be selected for storing or
        /// deleting.
        /// </summary>
        private void SetListViewCookiesIndexDat()
        {
            listViewCookies.SuspendLayout();
            listViewCookies.Columns.Clear();
            listViewCookies.View = View.Details;
            listViewCookies.CheckBoxes = false;
            listViewCookies.FullRowSelect = true;
            listViewCookies.GridLines = true;

            listViewCookies.Columns.Add("Number", -2, HorizontalAlignment.Left);
            listViewCookies.Columns.Add("Cookie", -2, HorizontalAlignment.Left);

            listViewCookies.Columns[0].Width = 60;
            listViewCookies.Columns[1].Width = listViewCookies.Width - 68;
            listViewCookies.ResumeLayout();
        }

        /// <summary>
        /// The initial URL width of 802 - 128 = 674 is replaced by buttonCookiesFiles_Click, which
        /// gives 802 - 60 - 250 - 5 = 487.
        /// </summary>
        private void SetListViewCookies()
        {
            listViewCookies.SuspendLayout();
            listViewCookies.Columns.Clear();
            listViewCookies.View = View.Details;
            listViewCookies.CheckBoxes = true;
            listViewCookies.FullRowSelect = true;
            listViewCookies.GridLines = true;

            listViewCookies.Columns.Add("Number", -2, HorizontalAlignment.Left);
            listViewCookies.Columns.Add("File", -2, HorizontalAlignment.Left);
            listViewCookies.Columns.Add("URL", -2, HorizontalAlignment.Left);
            listViewCookies.Columns.Add("File", -2, HorizontalAlignment.Left);

            listViewCookies.Columns[0].Width = 60;
            listViewCookies.Columns[1].Width = 250;
            listViewCookies.Columns[2].Width = listViewCookies.Width - 128;
            // This column is hidden with width 0 and only carries the path for
            // buttonDeleteCookies_Click.
            listViewCookies.Columns[3].Width = 0;
            listViewCookies.ResumeLayout();
        }

        private void radioButtonSelectCookies_Click(object sender, System.EventArgs e)
        {
            Routines.SetListViewChecks(listViewCookies, true);
        }

        private void radioButtonDeselectCookies_Click(object sender, System.EventArgs e)
        {
            Routines.SetListViewChecks(listViewCookies, false);
        }

        /// <summary>
        /// Switches the Cookies tab between its two views. true is passed after loading the files,
        /// and false after loading the index.dat.
        /// </summary>
        private void SetControlsEnabled(bool enabled)
        {
            radioButtonSelectCookies.Enabled = radioButtonDeselectCookies.Enabled = enabled;
            buttonStoreCookiesURL.Enabled = buttonDeleteCookies.Enabled = enabled;
            // The reboot-delete button is enabled exactly when the file controls are disabled, so
            // only one set is usable at a time.
            buttonDeleteCookiesIndexDat.Enabled = !enabled;
        }
        #endregion Cookies

        #region Index.dat
        private void buttonIndexDat_Click(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // The live cache index.dat is copied to TEMP and parsed from that copy. This copy is
            // also removed when the form closes.
            try
            { File.Copy(CacheIndexDat, CacheIndexDatCopy, true); }
            catch (IOException ex)
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // The cache copy is passed with false, whereas the history index files are passed in
            // place with true.
            Routines.ReadIndexDat(CacheIndexDatCopy, false);
            SetListViewIndexDat();
            // Each load starts with only Links checked. Assignment raises no Click, so
            // FillListViewFiltered is called directly.
            checkBoxLink.Checked = true;
            checkBoxAll.Checked = false;
            checkBoxImage.Checked = false;
            checkBoxOther.Checked = false;
            FillListViewFiltered();

            checkBoxLink.Enabled = true;
            checkBoxAll.Enabled = true;
            checkBoxImage.Enabled = true;
            checkBoxOther.Enabled = true;
            buttonStoreCacheURL.Enabled = true;
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// The first width is taken from listViewURL (806 - 68 = 738). FillListViewFiltered or
        /// FillListIndexDatFull then resets it from this list's own width, for example 800 - 60 - 5
        /// = 735.
        /// </summary>
        private void SetListViewIndexDat()
        {
            listViewIndexDat.Columns.Clear();
            listViewIndexDat.View = View.Details;
            listViewIndexDat.CheckBoxes = true;
            listViewIndexDat.FullRowSelect = true;
            listViewIndexDat.GridLines = true;

            listViewIndexDat.Columns.Add("Number", -2, HorizontalAlignment.Left);
            listViewIndexDat.Columns.Add("URL", -2, HorizontalAlignment.Left);

            listViewIndexDat.Columns[0].Width = 60;
            listViewIndexDat.Columns[1].Width = listViewURL.Width - 68;
        }

        /// <summary>
        /// Mirrors FillListHistoryFull for the cache page, listing every key of Routines.links with
        /// the count shown against the same total.
        /// </summary>
        private void FillListIndexDatFull()
        {
            listViewIndexDat.Items.Clear();
            int count = 0;
            listViewIndexDat.SuspendLayout();

            int tot = listViewIndexDat.Width - listViewIndexDat.Columns[0].Width;
            listViewIndexDat.Columns[1].Width = tot - 5;

            ListViewItem li;
            foreach (string key in Routines.links.Keys)
            {
                count++;
                li = new ListViewItem(count.ToString(), 0);
                li.Checked = false;
                li.SubItems.Add(key);
                listViewIndexDat.Items.Add(li);
            }

            listViewIndexDat.ResumeLayout();
            labelCount.Text = count.ToString() + " / " + Routines.links.Count.ToString() + " URLs";

            if (count > 21)
            { listViewIndexDat.Columns[1].Width = tot - SystemInformation.VerticalScrollBarWidth - 5; }
        }

        /// <summary>
        /// Mirrors FillListViewHistoryFiltered: "All URLs" is unchecked, all three categories
        /// together show the full set, and otherwise the numbers run on across the checked
        /// categories.
        /// </summary>
        private void FillListViewFiltered()
        {
            checkBoxAll.Checked = false; checkBoxAll.Refresh();

            if (checkBoxLink.Checked && checkBoxImage.Checked && checkBoxOther.Checked)
            {
                this.Cursor = Cursors.WaitCursor;
                FillListIndexDatFull();
                this.Cursor = System.Windows.Forms.Cursors.Default;
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            listViewIndexDat.Items.Clear();
            int count = 0;

            int tot = listViewIndexDat.Width - listViewIndexDat.Columns[0].Width;
            listViewIndexDat.Columns[1].Width = tot - 5;

            ListViewItem li;
            if (checkBoxLink.Checked)
            {
                foreach (string key in Routines.shortlinks.Keys)
                {
                    count++;
                    li = new ListViewItem(count.ToString(), 0);
                    li.Checked = false;
                    li.SubItems.Add(key);
                    listViewIndexDat.Items.Add(li);
                }
            }

            if (checkBoxImage.Checked)
            {
                foreach (string key in Routines.imagelinks.Keys)
                {
                    count++;
                    li = new ListViewItem(count.ToString(), 0);
                    li.Checked = false;
                    li.SubItems.Add(key);
                    listViewIndexDat.Items.Add(li);
                }
            }

            if (checkBoxOther.Checked)
            {
                foreach (string key in Routines.otherlinks.Keys)
                {
                    count++;
                    li = new ListViewItem(count.ToString(), 0);
                    li.Checked = false;
                    li.SubItems.Add(key);
                    listViewIndexDat.Items.Add(li);
                }
            }

            labelCount.Text = count.ToString() + " / " + Routines.links.Count.ToString() + " URLs";

            if (count > 21)
            { listViewIndexDat.Columns[1].Width = tot - SystemInformation.VerticalScrollBarWidth - 5; }

            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Only checking "All URLs" acts. The category boxes are cleared by assignment, which
        /// raises no Click, so the filtered fill does not run as well.
        /// </summary>
        private void checkBoxAll_Click(object sender, System.EventArgs e)
        {
            if (checkBoxAll.Checked)
            {
                this.Cursor = Cursors.WaitCursor;
                checkBoxLink.Checked = false;
                checkBoxImage.Checked = false;
                checkBoxOther.Checked = false;

                checkBoxLink.Refresh();
                FillListIndexDatFull();
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        private void checkBoxLink_Click(object sender, System.EventArgs e)
        {
            FillListViewFiltered();
        }
        private void checkBoxImage_Click(object sender, System.EventArgs e)
        {
            FillListViewFiltered();
        }
        private void checkBoxOther_Click(object sender, System.EventArgs e)
        {
            FillListViewFiltered();
        }

        /// <summary>
        /// Passing true lets the routine report its own result, as the cookie index button does.
        /// </summary>
        private void buttonDeleteIndexDat_Click(object sender, System.EventArgs e)
        {
            Routines.DeleteCacheIndexDat(CacheIndexDat, true);
        }

        private void buttonStoreIndexURL_Click(object sender, System.EventArgs e)
        {
            Routines.StoreListViewToMyURLList(listViewIndexDat, listViewMyListURL, 1);
            labelPersonalItems.Text = listViewMyListURL.Items.Count.ToString() + " URLs";
 
        }
        /// <summary>
        /// No progress bar is passed here, so per-file progress appears only in the Delete all run.
        /// The output flag makes DeleteAllCacheFiles show its own message box.
        /// </summary>
        private void buttonDeleteCache_Click(object sender, System.EventArgs e)
        {
            int del, reboot;
            DeleteAllCacheFiles(true, out del, out reboot, null);
        }

        /// <summary>
        /// Only files one level below the cache directory are collected. Files placed directly in
        /// it, or deeper, are not counted or deleted.
        /// </summary>
        private void CollectCacheFiles()
        {
            this.Cursor = Cursors.WaitCursor;
            buttonDeleteCache.Enabled = false;
            CacheFiles.Clear();
            // Sizes are summed in bytes into a long, so a cache larger than 2 GB does not overflow
            // the total.
            long TotalCacheSize = 0;
            if (Directory.Exists(CacheDir))
            {
                string[] SubDirs = Directory.GetDirectories(CacheDir);
                string[] files;
                FileInfo fi;
                foreach (string sd in SubDirs)
                {
                    files = Directory.GetFiles(sd);
                    foreach (string cachefile in files)
                    {
                        fi = new FileInfo(cachefile);
                        TotalCacheSize += fi.Length;
                        CacheFiles.Add(cachefile);
                    }
                    // DoEvents runs once per subfolder, so the window repaints during a long scan.
                    // It also lets other clicks be handled while the scan is still filling
                    // CacheFiles.
                    Application.DoEvents();
                }
            }
            this.Cursor = System.Windows.Forms.Cursors.Default;
            
            if (CacheFiles.Count > 0)
            { labelCacheFiles.Text = String.Format("{0:F3} MB in {1} cache files", TotalCacheSize/1000000.000, CacheFiles.Count); }
            else
            { labelCacheFiles.Text = "No cache files"; }
            
            buttonDeleteCache.Enabled = true;
        }

        /// <summary>
        /// The progress bar is optional. When pB is null, no progress is shown, which is the case
        /// when the Cache tab's own button calls this. The counts are returned through del and
        /// reboot for SetLabelText.
        /// </summary>
        private void DeleteAllCacheFiles(bool output, out int del, out int reboot, System.Windows.Forms.ProgressBar pB)
        {
            this.Cursor = Cursors.WaitCursor;
            // The file list is rebuilt just before deleting, so files that appeared after the page
            // was opened are included.
            CollectCacheFiles();

            if (pB != null)
            {
                // With an empty cache, Maximum becomes 0 and the loop never steps, so the bar is
                // shown and hidden again without moving.
                pB.Maximum = CacheFiles.Count;
                pB.Step = 1;
                pB.Value = 0;
                pB.Visible = true;
            }

            reboot = 0;
            del = 0;
            // Every file is tried. A file that cannot be deleted now is marked for deletion on
            // reboot, and the progress bar steps either way.
            for (int i = 0; i < CacheFiles.Count; i++)
            {
                try
                {
                    File.Delete(CacheFiles[i].ToString());
                    del++;
                }
                catch
                {
                    Routines.MarkFileToDeleteOnReboot(CacheFiles[i].ToString());
                    reboot++;
                }
                finally
                {
                    if (pB != null)
                    { pB.PerformStep(); }
                }
            }
            this.Cursor = System.Windows.Forms.Cursors.Default;
            if (pB != null)
            { pB.Visible = false; }

            // With no reboot marks the label shows "No cache files", even when there was nothing
            // to delete. Otherwise it shows how many files remain until the reboot.
            if (reboot == 0)
            {
                if (del > 0)
                {
                    if (output)
                    { MessageBox.Show(del.ToString() + " cache files are deleted.", "Delete cache files", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); }
                }
                labelCacheFiles.Text = "No cache files";
            }
            else
            {
                if (output)
                { MessageBox.Show(del.ToString() + " cache files are deleted,\n" + reboot.ToString() + " cache files are marked to be deleted on next reboot.",
                    "Delete cache files", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); }

                labelCacheFiles.Text = reboot.ToString() + " cache files left";
            }
        }
        #endregion Index.dat

        #region Set Tooltips
        /// <summary>
        /// Only buttons get tooltips. The radio buttons, filter boxes and Delete all check boxes
        /// are left without one.
        /// </summary>
        private void SetTooltips()
        {
            toolTip1.UseFading = true;

            toolTip1.SetToolTip(this.buttonStore, "Adds the selected link(s) to my personal URL list");
            toolTip1.SetToolTip(this.buttonDelete, "Deletes the selected links");
            toolTip1.SetToolTip(this.buttonRestore, "Restores the selected links to the actual browser's URL history");
            toolTip1.SetToolTip(this.buttonDeleteMyList, "Deletes the selected links from my personal URL list");

            toolTip1.SetToolTip(this.buttonCacheIndexDat, "Shows the cache index.dat content");
            toolTip1.SetToolTip(this.buttonStoreCacheURL, "Adds the selected link(s) to my personal URL list");
            toolTip1.SetToolTip(this.buttonDeleteCache, "Deletes the cache files");
            toolTip1.SetToolTip(this.buttonDeleteCacheIndexDat, "Deletes the cache index.dat file on reboot");

            toolTip1.SetToolTip(this.buttonHistory, "Shows the history index.dat(s) content");
            toolTip1.SetToolTip(this.buttonStoreHistoryURL, "Adds the selected link(s) to my personal URL list");
            toolTip1.SetToolTip(this.buttonDeleteHistoryIndexDat, "Deletes the history index.dat file on reboot");

            toolTip1.SetToolTip(this.buttonCookiesIndexDat, "Shows the cookies index.dat content");
            toolTip1.SetToolTip(this.buttonCookiesFiles, "Shows the cookie files and their links");
            toolTip1.SetToolTip(this.buttonStoreCookiesURL, "Adds the selected link(s) to my personal URL list");
            toolTip1.SetToolTip(this.buttonDeleteCookies, "Deletes the selected cookie files");
            toolTip1.SetToolTip(this.buttonDeleteCookiesIndexDat, "Deletes the cookies index.dat file on reboot");

            toolTip1.SetToolTip(this.buttonRecent, "Shows the recent files list");
            toolTip1.SetToolTip(this.buttonDeleteRecent, "Deletes the selected recent files");

            toolTip1.SetToolTip(this.buttonAllDeleteAllSelectedFiles, "Deletes all selected files");
        }

        #endregion

    }

}
