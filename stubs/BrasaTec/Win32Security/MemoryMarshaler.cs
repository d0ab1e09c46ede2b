// Replacement, written for this project, of MemoryMarshaler and UnmanagedHeapAlloc of the outside
// managed Win32 security library: a read cursor over native memory, and an owned native buffer.
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Win32.Security
{
    public class MemoryMarshaler
    {
        private IntPtr _ptr;

        public MemoryMarshaler(IntPtr ptr)
        {
            _ptr = ptr;
        }

        public IntPtr Ptr
        {
            get { return _ptr; }
        }

        public void Advance(int cbLength)
        {
            _ptr = new IntPtr(_ptr.ToInt64() + cbLength);
        }

        /// <summary>
        /// Reads a struct of the given type at the cursor and moves past it.
        /// </summary>
        public object ParseStruct(Type type)
        {
            object o = Marshal.PtrToStructure(_ptr, type);
            Advance(Marshal.SizeOf(type));
            return o;
        }

        public byte[] ParseBytes(int count)
        {
            byte[] b = new byte[count];
            Marshal.Copy(_ptr, b, 0, count);
            Advance(count);
            return b;
        }
    }

    public class UnmanagedHeapAlloc : IDisposable
    {
        private IntPtr _ptr;

        public UnmanagedHeapAlloc(int cbSize)
        {
            _ptr = Marshal.AllocHGlobal(cbSize);
        }

        public IntPtr Ptr
        {
            get { return _ptr; }
        }

        public void Dispose()
        {
            if (_ptr != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(_ptr);
                _ptr = IntPtr.Zero;
            }
        }
    }
}
