/*
 * Holds copied rows of five values (opcode, temp, atm, option, comment) as a last-in, first-out
 * stack backed by a list. Put pushes onto the end, Get peeks at the end, Remove pops it and
 * Get(int) reads by position. Reads on an empty stack or past its end return a fresh all-zero item
 * with an empty comment instead of throwing.
 */
using System;
using System.Collections.Generic;

namespace Configurator.Editing_Forms
{
    public class Clipboard
    {
        private List<ClipboardItem> _csi;
        public Clipboard()
        {
            _csi = new List<ClipboardItem>();
        }
        public void Reset()
        {
            _csi.Clear();
        }
        public void Put(Int16 opcode, Int16 temp, Int16 atm, Int16 option, string comment)
        {
            _csi.Add(new ClipboardItem(opcode, temp, atm, option, comment));
        }
        /// <summary>
        /// Peeks at the newest item without removing it, so repeated calls return the same item.
        /// </summary>
        public ClipboardItem Get()
        {
            if (_csi.Count > 0)
            {
                return _csi[_csi.Count - 1];
            }
            else
            { return new ClipboardItem(0, 0, 0, 0, ""); }
        }
        public ClipboardItem Get(int at)
        {
            if (_csi.Count > at)
                return _csi[at];
            else
            { return new ClipboardItem(0, 0, 0, 0, ""); }
        }
        public ClipboardItem Remove()
        {
            if (_csi.Count > 0)
            {
                // The last item is taken before RemoveAt so it can still be returned after the
                // list shrinks.
                ClipboardItem retVal = _csi[_csi.Count - 1];
                _csi.RemoveAt(_csi.Count - 1);
                return retVal;
            }
            else
            { return new ClipboardItem(0, 0, 0, 0, ""); }
        }
        public int ItemCount()
        {
            return _csi.Count;
        }
    }
    public class ClipboardItem
    {
        public Int16 _opcode;
        public Int16 _temp;
        public Int16 _atm;
        public Int16 _option;
        public string _comment;
        public ClipboardItem(Int16 opcode, Int16 temp, Int16 atm, Int16 option, string comment)
        {
            _opcode = opcode;
            _temp = temp;
            _atm = atm;
            _option = option;
            _comment = comment;
        }
    }
}
