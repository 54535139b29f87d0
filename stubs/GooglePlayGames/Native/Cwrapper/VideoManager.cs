// Stands in for the Google Play Games plugin's native wrapper GooglePlayGames.Native.Cwrapper.VideoManager.
namespace GooglePlayGames.Native.Cwrapper
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The native library is not here: nothing is freed, a response reads as not authorized and
    /// holds no capabilities.
    /// </summary>
    internal static class VideoManager
    {
        internal static void VideoManager_GetCaptureCapabilitiesResponse_Dispose(HandleRef self)
        {
        }

        internal static CommonErrorStatus.ResponseStatus VideoManager_GetCaptureCapabilitiesResponse_GetStatus(HandleRef self)
        {
            return CommonErrorStatus.ResponseStatus.ERROR_NOT_AUTHORIZED;
        }

        internal static IntPtr VideoManager_GetCaptureCapabilitiesResponse_GetVideocapabilities(HandleRef self)
        {
            return IntPtr.Zero;
        }
    }
}
