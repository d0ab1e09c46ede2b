using System;
using System.Security.Principal;// NT Security identifier

namespace Microsoft.Win32.Security {
    /// <summary>
    /// Win32 Utility Class
    /// </summary>
    public sealed partial class Win32Helpers {
        /// <summary>
        /// Static-only helper class; the private constructor prevents instances.
        /// </summary>
        private Win32Helpers() {
        }

        /// <summary>
        /// Rertrieves the security attributes for a given object's handle
        /// </summary>
        public static void GetSecurityInfo(
            System.IntPtr handle,
            SE_OBJECT_TYPE objectType,
            SECURITY_INFORMATION securityInfo,
            out Sid sidOwner,
            out Sid sidGroup,
            out Dacl dacl,
            out Sacl sacl,
            out SecurityDescriptor secDesc) {

            // init to nulls, will leave nulls for sids which are not included
            // in securityInfo
            sidOwner = null;
            sidGroup = null;
            dacl = null;
            sacl = null;
            secDesc = null;

            // Other things (apart from SID's, DACLs or SACLs) can stored in the object BUT
            // are not retrieved....
            IntPtr ppsidOwner = System.IntPtr.Zero;
            IntPtr ppsidGroup = System.IntPtr.Zero;
            IntPtr ppDacl = System.IntPtr.Zero;
            IntPtr ppSacl = System.IntPtr.Zero;
            IntPtr ppSecurityDescriptor = System.IntPtr.Zero;

            // The descriptor comes back in a buffer the API allocates, which has to be released
            // with LocalFree. The owner, group, DACL and SACL pointers all point inside that one
            // buffer.
            uint err = Win32.GetSecurityInfo(
                handle,
                objectType,
                securityInfo,
                ref ppsidOwner,
                ref ppsidGroup,
                ref ppDacl,
                ref ppSacl,
                ref ppSecurityDescriptor);

            // The API returns its error code instead of setting the thread's last error, so the
            // code is stored there before ThrowLastError is called.
            if (err != (uint)Win32.NO_ERROR) {
                Win32.SetLastError(err);
                Win32.ThrowLastError();
            }

            // A pointer left at zero means that part was not requested or not present, and its out
            // parameter stays null. Because the SID and ACL pointers live inside the descriptor
            // buffer, freeing that single buffer in the catch releases everything if a wrapper
            // constructor throws.
            try {
                // SID's etc.
                if (ppsidOwner != System.IntPtr.Zero)
                    sidOwner = new Sid(ppsidOwner);

                if (ppsidGroup != System.IntPtr.Zero)
                    sidGroup = new Sid(ppsidGroup);

                if (ppDacl != System.IntPtr.Zero)
                    dacl = new Dacl(ppDacl);

                if (ppSacl != System.IntPtr.Zero)
                    sacl = new Sacl(ppSacl);

                if (ppSecurityDescriptor != System.IntPtr.Zero)
                    secDesc = new SecurityDescriptor(ppSecurityDescriptor, true);
            }
            catch {
                // release the security descriptor
                if (ppSecurityDescriptor != System.IntPtr.Zero)
                    Win32.LocalFree(ppSecurityDescriptor);

                // pass it on
                throw;
            }
        }

        /// <summary>
        /// Rertrieves the security attributes for a named object (e.g file or directory)
        /// </summary>
        public static void GetNamedSecurityInfo(
            System.String objectName,
            SE_OBJECT_TYPE objectType,
            SECURITY_INFORMATION securityInfo,
            out Sid sidOwner,
            out Sid sidGroup,
            out Dacl dacl,
            out Sacl sacl,
            out SecurityDescriptor secDesc) {

            // init to nulls, will leave nulls for sids/ACLs which are not included
            // in securityInfo
            sidOwner = null;
            sidGroup = null;
            dacl = null;
            sacl = null;
            secDesc = null;

            // Other things (apart from SID's, DACLs or SACLs) can stored in the object BUT
            // are not retrieved....
            IntPtr ppsidOwner = System.IntPtr.Zero;
            IntPtr ppsidGroup = System.IntPtr.Zero;
            IntPtr ppDacl = System.IntPtr.Zero;
            IntPtr ppSacl = System.IntPtr.Zero;
            IntPtr ppSecurityDescriptor = System.IntPtr.Zero;

            // Same flow as GetSecurityInfo, but the object is found by name, such as a file or
            // directory path, interpreted according to objectType.
            uint err = Win32.GetNamedSecurityInfo(
                            objectName,
                            objectType,
                            securityInfo,
                            ref ppsidOwner,
                            ref ppsidGroup,
                            ref ppDacl,
                            ref ppSacl,
                            ref ppSecurityDescriptor);

            if (err != (uint)Win32.NO_ERROR) {
                Win32.SetLastError(err);
                Win32.ThrowLastError();
            }

            // As above, freeing the one descriptor buffer on failure also covers the SID and ACL
            // pointers taken from it.
            try {
                // SID's etc.
                if (ppsidOwner != System.IntPtr.Zero)
                    sidOwner = new Sid(ppsidOwner);

                if (ppsidGroup != System.IntPtr.Zero)
                    sidGroup = new Sid(ppsidGroup);

                if (ppDacl != System.IntPtr.Zero)
                    dacl = new Dacl(ppDacl);

                if (ppSacl != System.IntPtr.Zero)
                    sacl = new Sacl(ppSacl);

                if (ppSecurityDescriptor != System.IntPtr.Zero)
                    secDesc = new SecurityDescriptor(ppSecurityDescriptor, true);
            }
            catch {
                // release the security descriptor
                if (ppSecurityDescriptor != System.IntPtr.Zero)
                    Win32.LocalFree(ppSecurityDescriptor);

                // pass it on
                throw;
            }
        }

        /// <summary>
        /// Sets the security information for a given handle
        /// </summary>
        public static void SetSecurityInfo(
            System.IntPtr handle,
            SE_OBJECT_TYPE ObjectType,
            SECURITY_INFORMATION SecurityInfo,
            Sid sidOwner,
            Sid sidGroup,
            Dacl dacl,
            Sacl sacl) {
            // The arguments are passed through unchanged to UnsafeSetSecurityInfo.
            UnsafeSetSecurityInfo(
                handle,
                ObjectType,
                SecurityInfo,
                sidOwner,
                sidGroup,
                dacl,
                sacl);
        }

        /// <summary>
        /// Sets the security information for a given named object
        /// </summary>
        public static void SetNamedSecurityInfo(
            System.String objectName,
            SE_OBJECT_TYPE objectType,
            SECURITY_INFORMATION securityInfo,
            Sid sidOwner,
            Sid sidGroup,
            Dacl dacl,
            Sacl sacl) {
            // The arguments are passed through unchanged to UnsafeSetNamedSecurityInfo.
            UnsafeSetNamedSecurityInfo(
                objectName,
                objectType,
                securityInfo,
                sidOwner,
                sidGroup,
                dacl,
                sacl);
        }

    } // end class

} // end namespace
