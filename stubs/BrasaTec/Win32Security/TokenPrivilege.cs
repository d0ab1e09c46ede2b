// Replacement, written for this project, of TokenPrivilege of the outside managed Win32 security
// library: one LUID_AND_ATTRIBUTES entry of a token's privilege list.
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.Security.Win32Structs;

namespace Microsoft.Win32.Security
{
    public class TokenPrivilege
    {
        private LUID_AND_ATTRIBUTES _luidAttr;

        internal TokenPrivilege(MemoryMarshaler m)
        {
            _luidAttr = (LUID_AND_ATTRIBUTES)m.ParseStruct(typeof(LUID_AND_ATTRIBUTES));
        }

        public unsafe byte[] GetNativeLUID_AND_ATTRIBUTES()
        {
            byte[] buf = new byte[Marshal.SizeOf(typeof(LUID_AND_ATTRIBUTES))];
            fixed (byte* pBuf = buf)
            {
                Marshal.StructureToPtr(_luidAttr, new IntPtr(pBuf), false);
            }
            return buf;
        }
    }
}
