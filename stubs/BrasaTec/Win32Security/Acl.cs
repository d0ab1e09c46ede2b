// Replacement, written for this project, of Acl and Dacl of the outside managed Win32 security
// library: the entries of an access control list, read from and written to the native ACL layout.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Win32.Security.Win32Structs;

namespace Microsoft.Win32.Security
{
    public abstract class Acl
    {
        internal Aces _aces = new Aces();

        protected Acl()
        {
        }

        protected Acl(IntPtr pacl)
        {
            MemoryMarshaler m = new MemoryMarshaler(pacl);
            ACL acl = (ACL)m.ParseStruct(typeof(ACL));
            for (int i = 0; i < acl.AceCount; i++)
            {
                _aces.Add(Ace.Create(m));
            }
        }

        /// <summary>
        /// Puts the entries in the order Windows expects before the list is written out: explicit
        /// denies, then explicit allows, then inherited entries in their own order.
        /// </summary>
        protected virtual void PrepareAcesForACL()
        {
            List<Ace> denied = new List<Ace>();
            List<Ace> allowed = new List<Ace>();
            List<Ace> inherited = new List<Ace>();
            foreach (Ace ace in _aces)
            {
                if ((ace.Flags & AceFlags.INHERITED_ACE) != 0)
                    inherited.Add(ace);
                else if (ace.Type == AceType.ACCESS_DENIED_ACE_TYPE)
                    denied.Add(ace);
                else
                    allowed.Add(ace);
            }
            denied.AddRange(allowed);
            denied.AddRange(inherited);
            for (int i = 0; i < denied.Count; i++)
            {
                _aces.SetAce(i, denied[i]);
            }
        }

        /// <summary>
        /// The native ACL: the ACL header followed by each entry.
        /// </summary>
        public byte[] GetNativeACL()
        {
            PrepareAcesForACL();
            List<byte[]> entries = new List<byte[]>();
            int size = ACL.SizeOf;
            foreach (Ace ace in _aces)
            {
                byte[] b = ace.GetNativeACE();
                entries.Add(b);
                size += b.Length;
            }
            byte[] buf = new byte[size];
            buf[0] = (byte)AclRevision.ACL_REVISION;
            BitConverter.GetBytes((UInt16)size).CopyTo(buf, 2);
            BitConverter.GetBytes((UInt16)entries.Count).CopyTo(buf, 4);
            int position = ACL.SizeOf;
            foreach (byte[] b in entries)
            {
                b.CopyTo(buf, position);
                position += b.Length;
            }
            return buf;
        }
    }

    public class Dacl : Acl
    {
        internal Dacl(IntPtr pacl) : base(pacl) {}

        public Dacl() {}
    }
}
