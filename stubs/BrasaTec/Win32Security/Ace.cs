// Replacement, written for this project, of Ace and AceAccess of the outside managed Win32 security
// library. An Ace keeps its header and, for types it does not know, its raw native bytes; an
// AceAccess is an allow or deny entry of a mask and a SID.
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.Security.Win32Structs;

namespace Microsoft.Win32.Security
{
    public class Ace
    {
        private AceType _type;
        protected AceFlags _flags;
        private byte[] _raw;

        protected Ace(AceType type, AceFlags flags)
        {
            _type = type;
            _flags = flags;
        }

        internal Ace(MemoryMarshaler m)
        {
            ACE_HEADER header = (ACE_HEADER)Marshal.PtrToStructure(m.Ptr, typeof(ACE_HEADER));
            _type = header.AceType;
            _flags = header.AceFlags;
            _raw = m.ParseBytes(header.AceSize);
        }

        public AceType Type
        {
            get { return _type; }
        }

        public AceFlags Flags
        {
            get { return _flags; }
        }

        public virtual byte[] GetNativeACE()
        {
            return (byte[])_raw.Clone();
        }

        /// <summary>
        /// Reads the entry at the cursor as the class its type names, and moves past it.
        /// </summary>
        internal static Ace Create(MemoryMarshaler m)
        {
            switch ((AceType)Marshal.ReadByte(m.Ptr))
            {
                case AceType.ACCESS_ALLOWED_ACE_TYPE:
                    return new AceAccessAllowed(m);
                case AceType.ACCESS_DENIED_ACE_TYPE:
                    return new AceAccessDenied(m);
                default:
                    return new Ace(m);
            }
        }
    }

    public abstract class AceAccess : Ace
    {
        private Sid _sid;
        private AccessType _accessType;

        protected AceAccess(MemoryMarshaler m, bool allowed) :
            base(allowed ? AceType.ACCESS_ALLOWED_ACE_TYPE : AceType.ACCESS_DENIED_ACE_TYPE, 0)
        {
            // Allowed and denied entries share the ACCESS_ALLOWED_ACE layout.
            ACCESS_ALLOWED_ACE ace = (ACCESS_ALLOWED_ACE)Marshal.PtrToStructure(m.Ptr, typeof(ACCESS_ALLOWED_ACE));
            _flags = ace.Header.AceFlags;
            _accessType = (AccessType)ace.Mask;
            _sid = new Sid(new IntPtr(m.Ptr.ToInt64() + ACCESS_ALLOWED_ACE.SidOffset));
            m.Advance(ace.Header.AceSize);
        }

        protected AceAccess(Sid sid, AceFlags flags, AccessType accessType, bool allowed) :
            base(allowed ? AceType.ACCESS_ALLOWED_ACE_TYPE : AceType.ACCESS_DENIED_ACE_TYPE, flags)
        {
            _sid = sid;
            _accessType = accessType;
        }

        public override byte[] GetNativeACE()
        {
            byte[] sid = _sid.GetNativeSID();
            int offset = ACCESS_ALLOWED_ACE.SidOffset;
            byte[] buf = new byte[offset + sid.Length];
            buf[0] = (byte)Type;
            buf[1] = (byte)Flags;
            BitConverter.GetBytes((UInt16)buf.Length).CopyTo(buf, 2);
            BitConverter.GetBytes((UInt32)_accessType).CopyTo(buf, 4);
            sid.CopyTo(buf, offset);
            return buf;
        }
    }
}
