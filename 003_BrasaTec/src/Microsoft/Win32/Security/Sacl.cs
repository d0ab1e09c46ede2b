/*
 * Subclass of Acl that wraps a native ACL pointer or starts empty, and whose PrepareAcesForACL
 * does nothing.
 */
using System;

namespace Microsoft.Win32.Security 
{ 
	public class Sacl : Acl 
	{
		internal Sacl(IntPtr pacl) : base(pacl) {}

		public Sacl() {}

		protected override void PrepareAcesForACL() {}
	}
}
