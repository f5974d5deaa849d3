/*
 * Presents unmanaged memory at an address divisible by 8, using an address that already qualifies
 * directly and otherwise copying size bytes into a new HGlobal block the instance owns. Ptr hands
 * out the address, and Dispose frees only an owned block.
 */
using System;
using System.Runtime.InteropServices;

namespace GarteRen.WF.Win32.Decks
{
    internal sealed class Aligned : IDisposable
    {

        // The aligned, allocated memory.
        private IntPtr _ptr;

        // A flag indicating whether the memory was actually allocated (and must be 
        // disposed) or not.
        private bool allocated;

        // Constructs the Aligned class.
        internal Aligned(IntPtr lp, int size)
        {
            // Whine if the passed pointer is null.
            if (lp == IntPtr.Zero)
            {
                // Null is rejected before the alignment test because zero would otherwise pass as
                // divisible by 8.
                throw new ArgumentException("Cannot align a null pointer.", "lp");
            }

            /*
             * Consider memory aligned if it is a multiple of 8.  Hence, 
             * an aligned pointer is any that ends in 0x0 or 0x8 (0000 or 1000 in 
             * binary).  
            */
            if ((lp.ToInt64() % 8) == 0)
            {
                // The passed pointer is already aligned.
                _ptr = lp;
                allocated = false;
            }
            else
            {
                // Allocate a new pointer.
                _ptr = Marshal.AllocHGlobal(size);
                // Only this branch makes the instance own memory: an address ending in 0x4 gives
                // 0x4 % 8 = 4 and lands here.
                allocated = true;

                // Copy the memory from the old to the new (aligned) structure.
                NativeMethods.MoveMemory(_ptr, lp, (uint)size);
            }
        }
        
        // Implement IDisposable.
        public void Dispose()
        {
            // Only dispose memory that was allocated (where allocated is true).
            if (!allocated || Disposed)
            {
                return;
            }

            Marshal.FreeHGlobal(_ptr);
            // Zeroing makes Disposed true, so a second Dispose returns early instead of freeing
            // twice.
            _ptr = IntPtr.Zero;
        }

        private bool Disposed
        {
            get
            {
                return _ptr == IntPtr.Zero;
            }
        }

        // Gets the aligned, allocated memory as an IntPtr.  The caller doesn't have 
        // to worry about freeing this.
        internal IntPtr Ptr
        {
            get
            {
                if (Disposed)
                {
                    throw new ObjectDisposedException("Aligned");
                }

                return _ptr;
            }
        }
    }
}
