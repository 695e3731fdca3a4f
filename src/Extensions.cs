/*
 * Copies an object by serializing it into memory and deserializing it again, and applies that deep
 * copy to each element of a list.
 */
using System.Collections.Generic;
using System.Linq;

namespace CvXmlDiffMgr
{
    internal static class Extensions
    {
        public static T DeepClone<T>(T obj)
        {
            using (var ms = new System.IO.MemoryStream())
            {
                var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                formatter.Serialize(ms, obj);
                // Rewinds the stream so deserialization reads from the start of the bytes just
                // written.
                ms.Position = 0;
                return (T)formatter.Deserialize(ms);
            }
        }
        /// <summary>
        /// Returns a new List of copies. Every element must be serializable for BinaryFormatter, or
        /// the call throws.
        /// </summary>
        public static IList<T> Clone<T>(this IList<T> listToClone) 
        {
            return listToClone.Select(item => DeepClone(item)).ToList();
        }
    }
}
