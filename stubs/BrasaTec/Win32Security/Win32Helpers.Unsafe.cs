// Replacement, written for this project, of the part of Win32Helpers of the outside managed Win32
// security library that the project's Win32Helpers.cs calls and does not hold.
using System;

namespace Microsoft.Win32.Security
{
    public sealed partial class Win32Helpers
    {
        /// <summary>
        /// Sets the given parts of a handle's security; an error is thrown as a Win32Exception.
        /// </summary>
        public static void UnsafeSetSecurityInfo(IntPtr handle, SE_OBJECT_TYPE objectType, SECURITY_INFORMATION securityInfo,
            Sid sidOwner, Sid sidGroup, Dacl dacl, Sacl sacl)
        {
            uint err = Win32.SetSecurityInfo(handle, objectType, securityInfo, sidOwner, sidGroup, dacl, sacl);
            if (err != (uint)Win32.NO_ERROR)
            {
                Win32.SetLastError(err);
                Win32.ThrowLastError();
            }
        }

        public static void UnsafeSetNamedSecurityInfo(string objectName, SE_OBJECT_TYPE objectType, SECURITY_INFORMATION securityInfo,
            Sid sidOwner, Sid sidGroup, Dacl dacl, Sacl sacl)
        {
            uint err = Win32.SetNamedSecurityInfo(objectName, objectType, securityInfo, sidOwner, sidGroup, dacl, sacl);
            if (err != (uint)Win32.NO_ERROR)
            {
                Win32.SetLastError(err);
                Win32.ThrowLastError();
            }
        }
    }
}
