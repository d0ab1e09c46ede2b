// Replacement, written for this project, of SecurityDescriptor of the outside managed Win32
// security library: owner, group and the two ACLs of an object, kept in memory.
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.Security.Win32Structs;

namespace Microsoft.Win32.Security
{
    public class SecurityDescriptor
    {
        private SecurityDescriptorControlFlags _control;
        private Sid _owner;
        private Sid _group;
        private Dacl _dacl;
        private Sacl _sacl;

        /// <summary>
        /// An empty descriptor: no owner, no group, no ACLs.
        /// </summary>
        public SecurityDescriptor()
        {
        }

        /// <summary>
        /// Copies a native descriptor, self-relative (offsets) or absolute (pointers). With
        /// ownMemory the native buffer is released once copied.
        /// </summary>
        internal SecurityDescriptor(IntPtr pSecDesc, bool ownMemory)
        {
            _control = (SecurityDescriptorControlFlags)(UInt16)Marshal.ReadInt16(pSecDesc, 2);
            IntPtr owner, group, sacl, dacl;
            if ((_control & SecurityDescriptorControlFlags.SE_SELF_RELATIVE) != 0)
            {
                owner = At(pSecDesc, Marshal.ReadInt32(pSecDesc, 4));
                group = At(pSecDesc, Marshal.ReadInt32(pSecDesc, 8));
                sacl = At(pSecDesc, Marshal.ReadInt32(pSecDesc, 12));
                dacl = At(pSecDesc, Marshal.ReadInt32(pSecDesc, 16));
            }
            else
            {
                owner = Marshal.ReadIntPtr(pSecDesc, Marshal.OffsetOf(typeof(SECURITY_DESCRIPTOR), "Owner").ToInt32());
                group = Marshal.ReadIntPtr(pSecDesc, Marshal.OffsetOf(typeof(SECURITY_DESCRIPTOR), "Group").ToInt32());
                sacl = Marshal.ReadIntPtr(pSecDesc, Marshal.OffsetOf(typeof(SECURITY_DESCRIPTOR), "Sacl").ToInt32());
                dacl = Marshal.ReadIntPtr(pSecDesc, Marshal.OffsetOf(typeof(SECURITY_DESCRIPTOR), "Dacl").ToInt32());
            }
            if (owner != IntPtr.Zero)
                _owner = new Sid(owner);
            if (group != IntPtr.Zero)
                _group = new Sid(group);
            if (sacl != IntPtr.Zero && (_control & SecurityDescriptorControlFlags.SE_SACL_PRESENT) != 0)
                _sacl = new Sacl(sacl);
            if (dacl != IntPtr.Zero && (_control & SecurityDescriptorControlFlags.SE_DACL_PRESENT) != 0)
                _dacl = new Dacl(dacl);

            if (ownMemory)
                Win32.LocalFree(pSecDesc);
        }

        private static IntPtr At(IntPtr p, int offset)
        {
            return offset == 0 ? IntPtr.Zero : new IntPtr(p.ToInt64() + offset);
        }
    }
}
