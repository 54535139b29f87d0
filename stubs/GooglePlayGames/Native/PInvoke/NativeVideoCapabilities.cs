// Stands in for the Google Play Games plugin's GooglePlayGames.Native.PInvoke.NativeVideoCapabilities.
namespace GooglePlayGames.Native.PInvoke
{
    using System;

    /// <summary>
    /// The device's video capture capabilities, read from a native object.
    /// </summary>
    internal class NativeVideoCapabilities
    {
        /// <summary>
        /// No native object stands behind a pointer here, so a zero pointer gives null and any
        /// other an empty holder.
        /// </summary>
        internal static NativeVideoCapabilities FromPointer(IntPtr pointer)
        {
            if (pointer.Equals(IntPtr.Zero))
            {
                return null;
            }
            return new NativeVideoCapabilities();
        }
    }
}
