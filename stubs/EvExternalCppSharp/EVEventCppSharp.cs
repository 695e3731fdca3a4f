// Stand-in for the EvExternalCppSharp event printer: looks message texts up in the stand-in's
// message catalog, data/EventCatalog.txt ("id=text" lines).
using System.Collections.Generic;
using System.IO;

namespace EvExternalCppSharp
{
    public class EVEventCppSharp
    {
        private static readonly Dictionary<uint, string> catalog = LoadCatalog();

        /// <summary>
        /// Sets text to the catalog entry of messageId, cut to maxLength; "" for an unknown id.
        /// </summary>
        public void evPrintf(uint messageId, ref string text, int maxLength, int option)
        {
            if (!catalog.TryGetValue(messageId, out text))
                text = "";
            if (text.Length > maxLength)
                text = text.Substring(0, maxLength);
        }

        private static Dictionary<uint, string> LoadCatalog()
        {
            Dictionary<uint, string> texts = new Dictionary<uint, string>();
            string path = Path.Combine(Path.GetDirectoryName(typeof(EVEventCppSharp).Assembly.Location), "data", "EventCatalog.txt");
            foreach (string line in File.ReadAllLines(path))
            {
                int split = line.IndexOf('=');
                if (split > 0)
                    texts[uint.Parse(line.Substring(0, split))] = line.Substring(split + 1);
            }
            return texts;
        }
    }
}
