/*
 * Aces is a CollectionBase list of Ace objects with a typed, read-only indexer, plus methods to
 * append an entry or replace one by position.
 */
using System.Collections;

namespace Microsoft.Win32.Security
{
    class Aces : CollectionBase
    {
        public Aces()
        {
        }

        new public Ace this[int index]
        {
            get { return (Ace)InnerList[index]; }
        }

        public void SetAce(int i, Ace ace)
        {
            InnerList[i] = ace;
        }

        public void Add(Ace ace)
        {
            InnerList.Add(ace);
        }
    }
}
