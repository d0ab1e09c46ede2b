// Replacement, written for this project, of the enums of the outside managed Win32 security library
// that Microsoft/Win32/Security uses. Values are the documented Win32 constants.
using System;

namespace Microsoft.Win32.Security
{
    /// <summary>
    /// Kind of object a security call works on (SE_OBJECT_TYPE).
    /// </summary>
    public enum SE_OBJECT_TYPE
    {
    }

    /// <summary>
    /// Parts of a security descriptor to read or write.
    /// </summary>
    [Flags]
    public enum SECURITY_INFORMATION : uint
    {
        OWNER_SECURITY_INFORMATION = 0x00000001,
        GROUP_SECURITY_INFORMATION = 0x00000002,
        DACL_SECURITY_INFORMATION = 0x00000004,
        SACL_SECURITY_INFORMATION = 0x00000008
    }

    /// <summary>
    /// Access rights granted or denied by an ACE.
    /// </summary>
    [Flags]
    public enum AccessType : uint
    {
    }

    /// <summary>
    /// The 32-bit mask field of a native ACE.
    /// </summary>
    [Flags]
    public enum AccessMask : uint
    {
    }

    public enum AceType : byte
    {
        ACCESS_ALLOWED_ACE_TYPE = 0,
        ACCESS_DENIED_ACE_TYPE = 1
    }

    [Flags]
    public enum AceFlags : byte
    {
        INHERITED_ACE = 0x10
    }

    public enum AclRevision : byte
    {
        ACL_REVISION = 2
    }

    [Flags]
    public enum SecurityDescriptorControlFlags : ushort
    {
        SE_DACL_PRESENT = 0x0004,
        SE_SACL_PRESENT = 0x0010,
        SE_SELF_RELATIVE = 0x8000
    }
}
