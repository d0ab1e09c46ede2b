/*
 * Access-allowed and access-denied ACEs differ only in the bool they pass to AceAccess: true for
 * allowed, false for denied. Each is built from marshaled memory or from a Sid and access type,
 * with flags defaulting to zero.
 */
namespace Microsoft.Win32.Security
{
	/// <summary>
	/// Summary description for AceAccessAllowed.
	/// </summary>
	public class AceAccessAllowed : AceAccess 
	{
		internal AceAccessAllowed (MemoryMarshaler m) : base (m, true) {}

		public AceAccessAllowed (Sid sid, AccessType accessType, AceFlags flags) :
			base (sid, flags, accessType, true) {}

		public AceAccessAllowed (Sid sid, AccessType accessType) :
			base (sid, (AceFlags) 0, accessType, true) {}


	}


	public class AceAccessDenied : AceAccess 
	{
		internal AceAccessDenied (MemoryMarshaler m) : base (m, false) {}

		public AceAccessDenied (Sid sid, AccessType accessType, AceFlags flags) :
			base (sid, flags, accessType, false) {}

		public AceAccessDenied (Sid sid, AccessType accessType) :
			base (sid, (AceFlags) 0, accessType, false) {}

	}

}
