/*
 * Wraps a native pointer to a video capture-capabilities response from the native Play Games
 * layer, reading status and data through VideoManager calls on the held pointer and freeing it
 * through the native dispose call.
 */
namespace GooglePlayGames.Native.PInvoke
{
    using GooglePlayGames.Native.Cwrapper;
    using System;
    using System.Runtime.InteropServices;

    internal class GetCaptureCapabilitiesResponse : BaseReferenceHolder
    {
        internal GetCaptureCapabilitiesResponse(IntPtr selfPointer) : base(selfPointer)
        {
        }

        protected override void CallDispose(HandleRef selfPointer)
        {
            // Releases the native object via SelfPtr rather than the passed handle.
            VideoManager.VideoManager_GetCaptureCapabilitiesResponse_Dispose(this.SelfPtr());
        }

        internal CommonErrorStatus.ResponseStatus GetStatus()
        {
            return VideoManager.VideoManager_GetCaptureCapabilitiesResponse_GetStatus(this.SelfPtr());
        }

        internal bool RequestSucceeded()
        {
            // Success is any status value above zero.
            return (this.GetStatus() > 0);
        }

        internal NativeVideoCapabilities GetData()
        {
            // Converts the native capabilities pointer into a managed NativeVideoCapabilities
            // wrapper.
            return NativeVideoCapabilities.FromPointer(VideoManager.VideoManager_GetCaptureCapabilitiesResponse_GetVideocapabilities(this.SelfPtr()));
        }

        /// <summary>
        /// A zero pointer yields null, so callers must check for null before use.
        /// </summary>
        internal static GetCaptureCapabilitiesResponse FromPointer(IntPtr pointer)
        {
            if (pointer.Equals(IntPtr.Zero))
            {
                return null;
            }
            return new GetCaptureCapabilitiesResponse(pointer);
        }
    }
}
