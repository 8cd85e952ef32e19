using System.IO;
using System.Text;

namespace IEStuff.Tests
{
    /// <summary>
    /// Writes small index.dat files in the MSIE cache file layout, version 5.2.
    /// </summary>
    static class IndexDat
    {
        public static void Write(string path, params string[] locations)
        {
            using (FileStream fs = File.Create(path))
            using (BinaryWriter w = new BinaryWriter(fs))
            {
                w.Write(Encoding.ASCII.GetBytes("Client UrlCache MMF Ver 5.2\0"));
                fs.SetLength(0x4000);
                fs.Position = 0x4000;
                // A HASH record of three blocks whose last two look like a URL record, then an
                // empty block: the reader skips both.
                Record(w, "HASH", 3, null);
                fs.Position = 0x4080;
                Record(w, "URL ", 2, "http://inside.hash.example/");
                fs.SetLength(0x4200);
                fs.Position = 0x4200;
                foreach (string location in locations)
                { Record(w, "URL ", 2, location); }
            }
        }

        private static void Record(BinaryWriter w, string signature, int blocks, string location)
        {
            Stream fs = w.BaseStream;
            long start = fs.Position;
            fs.SetLength(start + blocks * 0x80);
            w.Write(Encoding.ASCII.GetBytes(signature));
            w.Write(blocks);
            if (location != null)
            {
                fs.Position = start + 0x34;
                w.Write(0x68);
                fs.Position = start + 0x68;
                w.Write(Encoding.ASCII.GetBytes(location + "\0"));
            }
            fs.Position = start + blocks * 0x80;
        }
    }
}
