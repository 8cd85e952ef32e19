/*
 * Keeps one instance per process, built by the static field initializer and reachable only through
 * GetCurrentSingleton because the constructor is private, so every reader and writer shares the
 * same values. The two names are fixed; the other properties hold their defaults until start-up
 * code sets them, and nothing locks around writes.
 */
using System;

namespace BlackBox
{
    /// <summary>
    /// The program's one set of start-up and licence values, shared by all its parts.
    /// </summary>
    public class singleton
    {
        private static readonly singleton current = new singleton();

        private singleton()
        {
        }

        public static singleton GetCurrentSingleton
        {
            get { return current; }
        }

        public string AppID
        {
            get { return "IEStuff"; }
        }

        public string AppName
        {
            get { return "What IE Records About You"; }
        }

        public bool FirstRun { get; set; }
        public string UrlUpdate { get; set; }
        public string AdsXml { get; set; }
        public string UrlAds { get; set; }
        public string UrlPostClicks { get; set; }
        public string DiskSerial { get; set; }
        public string WindowsIdentity { get; set; }
        public string IPAddress { get; set; }
        public DateTime DateInstalled { get; set; }
    }
}
