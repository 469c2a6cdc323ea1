// A plain stand-in of UnityScript's Array, written from its callers in src/; not the real runtime.
using System.Collections.Generic;

namespace UnityScript.Lang
{
    /// <summary>
    /// A list of boxed values that grows when an index past its end is set.
    /// </summary>
    public class Array
    {
        private readonly List<object> items = new List<object>();

        public object this[int index]
        {
            get { return items[index]; }
            set
            {
                while (items.Count <= index)
                {
                    items.Add(null);
                }
                items[index] = value;
            }
        }
    }
}
