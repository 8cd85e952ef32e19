namespace Zebra
{
    /// <summary>
    /// A browser of the registry's StartMenuInternet clients.
    /// </summary>
    public class Browser
    {
        public string Name { get; set; }
        public string Path { get; set; }
        public string IconPath { get; set; }
    }
}
