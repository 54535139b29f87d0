// Stands in for the Google Play Games plugin's GooglePlayGames.Native.PInvoke.BaseReferenceHolder.
namespace GooglePlayGames.Native.PInvoke
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Holds a pointer to a native object and frees it through CallDispose once, on Dispose.
    /// </summary>
    internal abstract class BaseReferenceHolder : IDisposable
    {
        private HandleRef selfPointer;
        private bool disposed;

        internal BaseReferenceHolder(IntPtr pointer)
        {
            selfPointer = new HandleRef(this, pointer);
        }

        protected abstract void CallDispose(HandleRef selfPointer);

        internal HandleRef SelfPtr()
        {
            return selfPointer;
        }

        public void Dispose()
        {
            if (!disposed)
            {
                CallDispose(selfPointer);
                selfPointer = new HandleRef(this, IntPtr.Zero);
                disposed = true;
            }
        }
    }
}
