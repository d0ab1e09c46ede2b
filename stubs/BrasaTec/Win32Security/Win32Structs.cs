// Replacement, written for this project, of the token structs of the outside managed Win32 security
// library that TokenPrivileges uses. Field order follows the native layout.
using System;

namespace Microsoft.Win32.Security.Win32Structs
{
    public struct LUID
    {
        public UInt32 LowPart;
        public Int32 HighPart;
    }

    public struct LUID_AND_ATTRIBUTES
    {
        public LUID Luid;
        public UInt32 Attributes;
    }

    /// <summary>
    /// Header of TOKEN_PRIVILEGES; the LUID_AND_ATTRIBUTES entries follow it in memory.
    /// </summary>
    public struct TOKEN_PRIVILEGES
    {
        public UInt32 PrivilegeCount;
    }
}
