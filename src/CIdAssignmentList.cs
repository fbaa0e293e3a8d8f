/*
 * Stores values under integer ids that it issues itself: Add takes the next id from a private
 * CIdProvider, and Remove hands the id back so a later Add reuses it. For example, Add A gives 0
 * and Add B gives 1; after Remove(0), Add C gives 0 again and Add D gives 2. Enumeration yields
 * only the values, in Dictionary order, not sorted by id.
 */
using System.Collections.Generic;

namespace RmsCreator
{
    public class CIdAssignmentList<TValue> : IEnumerable<TValue>
    {
        private Dictionary<int, TValue> fDictionary = new Dictionary<int, TValue>();
        private CIdProvider fIdProvider = new CIdProvider();

        public CIdAssignmentList()
        {
        }

        public CIdAssignmentList<TValue> Clone()
        {
            CIdAssignmentList<TValue> el = new CIdAssignmentList<TValue>();
            // The Dictionary copy constructor copies the entries, but reference-type values are
            // shared between both lists; the provider is cloned too, so each list then issues ids
            // independently.
            el.fDictionary = new Dictionary<int, TValue>(fDictionary);
            el.fIdProvider = this.fIdProvider.Clone();
            return el;
        }

        public int Add(TValue value)
        {
            int id = fIdProvider.getUnUsedId();
            fDictionary.Add(id, value);
            return id;
        }

        public void Remove(int id)
        {
            // Only an id that was in the list is recycled, so Add never hands out an id in use.
            if (fDictionary.Remove(id))
            {
                fIdProvider.deleteId(id);
            }
        }

        public bool ContainsId(int id)
        {
            return fDictionary.ContainsKey(id);
        }

        public IEnumerator<TValue> GetEnumerator()
        {
            foreach (KeyValuePair<int, TValue> el in fDictionary)
            {
                yield return el.Value;
            }
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Clear()
        {
            fDictionary.Clear();
            // Resetting the provider makes ids start again from 0.
            fIdProvider.clear();
        }

        public TValue this[int id]
        {
            get
            {
                return fDictionary[id];
            }
        }

        public int Count
        {
            get
            {
                return fDictionary.Count;
            }
        }
    }
}
