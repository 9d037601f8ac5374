/*
 * Wraps CollectionBase's untyped List so that callers add and read strings without casting.
 */
using System.Collections;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// A list of strings.
    /// </summary>
    public class StringArrayList : CollectionBase
    {
        public int Add(string value)
        {
            // Returns the new item's index, which equals Count before the call.
            return List.Add(value);
        }

        public string this[int index]
        {
            // An index outside 0 to Count-1 throws ArgumentOutOfRangeException from the underlying
            // list.
            get { return (string)List[index]; }
        }
    }
}
