// Replacement, written for this project, of the Win32 helper class of the outside managed Win32
// security library. There is no Windows object security here (no advapi32): the security of each
// object, named or by handle, is kept in memory in its native form, so that what is set reads back.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Microsoft.Win32.Security
{
    public sealed class Win32
    {
        public const int NO_ERROR = 0;

        [ThreadStatic]
        private static uint _lastError;

        // Native owner, group, SACL and DACL of each object, by name ("handle:N" for a handle).
        private static Dictionary<string, byte[][]> _objects = new Dictionary<string, byte[][]>(StringComparer.OrdinalIgnoreCase);

        private static readonly SECURITY_INFORMATION[] _parts = {
            SECURITY_INFORMATION.OWNER_SECURITY_INFORMATION, SECURITY_INFORMATION.GROUP_SECURITY_INFORMATION,
            SECURITY_INFORMATION.SACL_SECURITY_INFORMATION, SECURITY_INFORMATION.DACL_SECURITY_INFORMATION };

        private Win32()
        {
        }

        public static void SetLastError(uint err)
        {
            _lastError = err;
        }

        public static void ThrowLastError()
        {
            throw new Win32Exception((int)_lastError);
        }

        /// <summary>
        /// Releases a buffer that GetSecurityInfo or GetNamedSecurityInfo handed out.
        /// </summary>
        public static void LocalFree(IntPtr p)
        {
            Marshal.FreeHGlobal(p);
        }

        public static uint GetSecurityInfo(IntPtr handle, SE_OBJECT_TYPE objectType, SECURITY_INFORMATION securityInfo,
            ref IntPtr ppsidOwner, ref IntPtr ppsidGroup, ref IntPtr ppDacl, ref IntPtr ppSacl, ref IntPtr ppSecurityDescriptor)
        {
            return GetSecurity("handle:" + handle.ToInt64(), securityInfo,
                ref ppsidOwner, ref ppsidGroup, ref ppDacl, ref ppSacl, ref ppSecurityDescriptor);
        }

        public static uint GetNamedSecurityInfo(string objectName, SE_OBJECT_TYPE objectType, SECURITY_INFORMATION securityInfo,
            ref IntPtr ppsidOwner, ref IntPtr ppsidGroup, ref IntPtr ppDacl, ref IntPtr ppSacl, ref IntPtr ppSecurityDescriptor)
        {
            return GetSecurity(objectName, securityInfo,
                ref ppsidOwner, ref ppsidGroup, ref ppDacl, ref ppSacl, ref ppSecurityDescriptor);
        }

        public static uint SetSecurityInfo(IntPtr handle, SE_OBJECT_TYPE objectType, SECURITY_INFORMATION securityInfo,
            Sid sidOwner, Sid sidGroup, Dacl dacl, Sacl sacl)
        {
            return SetSecurity("handle:" + handle.ToInt64(), securityInfo, sidOwner, sidGroup, dacl, sacl);
        }

        public static uint SetNamedSecurityInfo(string objectName, SE_OBJECT_TYPE objectType, SECURITY_INFORMATION securityInfo,
            Sid sidOwner, Sid sidGroup, Dacl dacl, Sacl sacl)
        {
            return SetSecurity(objectName, securityInfo, sidOwner, sidGroup, dacl, sacl);
        }

        private static uint SetSecurity(string key, SECURITY_INFORMATION securityInfo, Sid sidOwner, Sid sidGroup, Dacl dacl, Sacl sacl)
        {
            byte[][] given = {
                sidOwner == null ? null : sidOwner.GetNativeSID(), sidGroup == null ? null : sidGroup.GetNativeSID(),
                sacl == null ? null : sacl.GetNativeACL(), dacl == null ? null : dacl.GetNativeACL() };
            lock (_objects)
            {
                byte[][] parts;
                if (!_objects.TryGetValue(key, out parts))
                {
                    parts = new byte[4][];
                    _objects[key] = parts;
                }
                for (int i = 0; i < 4; i++)
                {
                    if ((securityInfo & _parts[i]) != 0)
                        parts[i] = given[i];
                }
            }
            return NO_ERROR;
        }

        /// <summary>
        /// Hands out the requested parts as one self-relative descriptor in a buffer the caller frees
        /// with LocalFree; the part pointers point inside it.
        /// </summary>
        private static uint GetSecurity(string key, SECURITY_INFORMATION securityInfo,
            ref IntPtr ppsidOwner, ref IntPtr ppsidGroup, ref IntPtr ppDacl, ref IntPtr ppSacl, ref IntPtr ppSecurityDescriptor)
        {
            byte[][] parts = new byte[4][];
            lock (_objects)
            {
                byte[][] stored;
                if (_objects.TryGetValue(key, out stored))
                {
                    for (int i = 0; i < 4; i++)
                    {
                        if ((securityInfo & _parts[i]) != 0)
                            parts[i] = stored[i];
                    }
                }
            }

            const int header = 20;
            int size = header;
            int[] offsets = new int[4];
            for (int i = 0; i < 4; i++)
            {
                if (parts[i] != null)
                {
                    offsets[i] = size;
                    size += parts[i].Length;
                }
            }
            SecurityDescriptorControlFlags control = SecurityDescriptorControlFlags.SE_SELF_RELATIVE;
            if (parts[2] != null)
                control |= SecurityDescriptorControlFlags.SE_SACL_PRESENT;
            if (parts[3] != null)
                control |= SecurityDescriptorControlFlags.SE_DACL_PRESENT;

            IntPtr p = Marshal.AllocHGlobal(size);
            Marshal.WriteByte(p, 0, 1);
            Marshal.WriteByte(p, 1, 0);
            Marshal.WriteInt16(p, 2, (short)control);
            for (int i = 0; i < 4; i++)
            {
                Marshal.WriteInt32(p, 4 + 4 * i, offsets[i]);
                if (parts[i] != null)
                    Marshal.Copy(parts[i], 0, new IntPtr(p.ToInt64() + offsets[i]), parts[i].Length);
            }

            ppSecurityDescriptor = p;
            ppsidOwner = parts[0] == null ? IntPtr.Zero : new IntPtr(p.ToInt64() + offsets[0]);
            ppsidGroup = parts[1] == null ? IntPtr.Zero : new IntPtr(p.ToInt64() + offsets[1]);
            ppSacl = parts[2] == null ? IntPtr.Zero : new IntPtr(p.ToInt64() + offsets[2]);
            ppDacl = parts[3] == null ? IntPtr.Zero : new IntPtr(p.ToInt64() + offsets[3]);
            return NO_ERROR;
        }
    }
}
