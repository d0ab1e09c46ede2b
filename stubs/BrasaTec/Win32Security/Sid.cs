// Replacement, written for this project, of Sid of the outside managed Win32 security library. The
// SID is kept as its native bytes: revision, sub-authority count, 6-byte authority, then the
// 32-bit sub-authorities.
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Win32.Security
{
    public class Sid
    {
        private byte[] _bytes;

        internal Sid(IntPtr pSid)
        {
            int subAuthorities = Marshal.ReadByte(pSid, 1);
            _bytes = new byte[8 + 4 * subAuthorities];
            Marshal.Copy(pSid, _bytes, 0, _bytes.Length);
        }

        public byte[] GetNativeSID()
        {
            return (byte[])_bytes.Clone();
        }
    }
}
