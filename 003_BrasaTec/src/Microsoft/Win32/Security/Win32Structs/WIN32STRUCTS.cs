/*
 * Managed mirrors of the Win32 ACL, ACE header, access-allowed ACE, access-denied ACE, security
 * descriptor and security attributes layouts, for marshaling. Each caches its marshaled byte size
 * in a static SizeOf, computed when the type is initialized.
 */
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Win32.Security.Win32Structs
{
    public struct ACL
    {
        public AclRevision AclRevision;
        public Byte Sbz1;		// Alignment
        public UInt16 AclSize;
        public UInt16 AceCount;
        public UInt16 Sbz2;		// Alignment

        public static readonly int SizeOf = Marshal.SizeOf(typeof(ACL));
    }

    public struct ACE_HEADER
    {
        public AceType AceType;
        public AceFlags AceFlags;
        public UInt16 AceSize;

        public static readonly int SizeOf = Marshal.SizeOf(typeof(ACE_HEADER));
    }


    public struct ACCESS_ALLOWED_ACE
    {
        public ACE_HEADER Header;
        public AccessMask Mask;
        /// <summary>
        /// SidStart marks where the variable-length SID begins: SidOffset is its byte offset within
        /// the ACE, and the rest of the SID runs past the end of the struct.
        /// </summary>
        public UInt32 SidStart;

        public static readonly int SizeOf = Marshal.SizeOf(typeof(ACCESS_ALLOWED_ACE));
        public static readonly int SidOffset = Marshal.OffsetOf(typeof(ACCESS_ALLOWED_ACE), "SidStart").ToInt32();
    }

    public struct ACCESS_DENIED_ACE
    {
        public ACE_HEADER Header;
        public AccessMask Mask;
        public UInt32 SidStart;

        public static readonly int SizeOf = Marshal.SizeOf(typeof(ACCESS_DENIED_ACE));
        public static readonly int SidOffset = Marshal.OffsetOf(typeof(ACCESS_DENIED_ACE), "SidStart").ToInt32();
    }

    public struct SECURITY_DESCRIPTOR
    {
        /// <summary>
        /// Fields are private, so this struct serves only to size a descriptor whose Owner, Group,
        /// Sacl and Dacl are pointer-sized.
        /// </summary>
        private Byte Revision;
        private Byte Sbz1;
        private SecurityDescriptorControlFlags Control;
        private IntPtr Owner;
        private IntPtr Group;
        private IntPtr Sacl;
        private IntPtr Dacl;

        public static readonly int SizeOf = Marshal.SizeOf(typeof(SECURITY_DESCRIPTOR));
    }

    public struct SECURITY_ATTRIBUTES
    {
        /// <summary>
        /// Win32 expects nLength to hold the structure's size, which SizeOf supplies.
        /// </summary>
        public UInt32 nLength;
        public IntPtr lpSecurityDescriptor;
        public Int32 bInheritHandle;

        public static readonly int SizeOf = Marshal.SizeOf(typeof(SECURITY_ATTRIBUTES));
    }

}
