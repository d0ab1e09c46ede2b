using System;
using System.Diagnostics;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Win32.Security.Win32Structs;

namespace Microsoft.Win32.Security
{
	/// <summary>
	/// A list of TokenPrivilege that converts to and from the native TOKEN_PRIVILEGES layout: a
	/// count followed by that many LUID_AND_ATTRIBUTES entries.
	/// </summary>
	public class TokenPrivileges : CollectionBase
	{
		// Constructor. Creates TokenPrivileges from an unmanaged TOKEN_PRIVILEGES struct.
		internal TokenPrivileges(UnmanagedHeapAlloc ptr)
		{
			// Marshal the PTR
			MemoryMarshaler marshal = new MemoryMarshaler(ptr.Ptr);
			// The header is read first. A count of zero leaves the list empty.
			TOKEN_PRIVILEGES priv =	(TOKEN_PRIVILEGES)marshal.ParseStruct(typeof(TOKEN_PRIVILEGES));
			
			// Parse all the privilege structs and populate the inner list.
			for (int i=0; i < (long)priv.PrivilegeCount; i++)
			{
				TokenPrivilege p = new TokenPrivilege(marshal);
				InnerList.Add(p);
			}
		}

		// Default constructor.
		public TokenPrivileges(){} 

		// Indexer
		public TokenPrivilege this[int index]
		{
			get { return (TokenPrivilege)InnerList[index]; }
		}

		// Adds a new token privilege to the collection.
		public void Add(TokenPrivilege privilege)
		{
			InnerList.Add(privilege);
		}

		// Returns the unmanaged structure as a byte array.
		public unsafe byte[] GetNativeTOKEN_PRIVILEGES()
		{
			// Make sure the size of a TOKEN_PRIVILEGES struct is 4
			Debug.Assert(Marshal.SizeOf(typeof(TOKEN_PRIVILEGES)) == 4);

			// Populate a TOKEN_PRIVILEGES structure
			TOKEN_PRIVILEGES privileges;
			// The count in the header must equal the number of entries appended below.
			privileges.PrivilegeCount = (uint)this.Count;

			// Declare a byte[] and allocate it.
			int byteSize = Marshal.SizeOf(typeof(TOKEN_PRIVILEGES));
			// The header is asserted to be 4 bytes, so with entries of S bytes, three privileges
			// need 4 + 3S bytes.
			byteSize += Marshal.SizeOf(typeof(LUID_AND_ATTRIBUTES))*this.Count;

			byte[] buf = new Byte[byteSize];
			// Pinned so the pointer stays valid while StructureToPtr writes the header.
			fixed (byte *pBuf = buf)
			{
				// Copy the TOKEN_PRIVILEGES structure first.
				Marshal.StructureToPtr(privileges, new IntPtr(pBuf), false);
			}

			// Index to the beginning of the first LUID_AND_ATTRIBUTES
			int position = Marshal.SizeOf(typeof(TOKEN_PRIVILEGES));
			
			// Next, iterate and populate the LUID_AND_PRIVILEGES
			// structures immediately following in memory.
			for (int i=0; i < this.Count; i++)
			{
				// Convert inner TokenPrivilege
				byte[] tLUIDAndAttributes = this[i].GetNativeLUID_AND_ATTRIBUTES();

			    // Copy the privileges array back
				Array.Copy(tLUIDAndAttributes, 0, buf, position, tLUIDAndAttributes.Length);

				// Advance index
				position += tLUIDAndAttributes.Length;
			}

			// The entries are copied in list order, straight after the header.
			return buf;
		}
	}

}
