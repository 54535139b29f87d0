/*
 * Shares text and an optional image through Android's share intent. Inside the Unity editor the
 * constructor fails immediately. On a device it appends the application URL to the text and builds
 * an ACTION_SEND intent, attaching the image file when there is one. It then starts the intent
 * from the current Unity activity and completes with true.
 */
using System;
using System.IO;
using UnityEngine;
using Assets.PriteLor.Scripts.Core.SocialPlatforms;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Posts.Requests;

namespace Assets.Extensions.Dravonex.AndroidNative.AndroidNativeSocial.SocialProviders.Features.Posts.Requests
{
    public class GPSocialPostRequest : SocialPostRequest<GPSocialPostProvider, GooglePlaySocialPlatformProvider, IGooglePlaySocialSettings>
    {
        public GPSocialPostRequest(string text, Texture2D texture, GPSocialPostProvider provider)
        : base (provider)
        {
            // The Android Java calls below are skipped in the editor, where they cannot run.
            if(Application.isEditor)
            {
                Complete(false);
                return;
            }

            // The shared text is the given text, a blank line, then the application URL from the
            // platform settings.
            share("Share", text + "\n\n" + Provider.PlatformProvider.Settings.ApplicationUrl, texture);
            
            // True means the intent was started, not that the user finished sharing.
            Complete(true);
        }
        
        private void share(String subject, String text, Texture2D texture)
        {
            // The file name comes from a per-second local timestamp under persistentDataPath, so
            // two shares within the same second use the same path and the later one overwrites the
            // file.
            string tempImageFullPath = Path.Combine(Application.persistentDataPath,
                System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");

            if (texture != null)
            {
                // Without a texture no file is written, and no stream is attached below.
                File.WriteAllBytes(tempImageFullPath, texture.EncodeToJPG());
            }

            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
            AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");

            if (texture != null)
            {
                AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + tempImageFullPath);
                intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
            }

            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), text);
            // The same image/jpeg type is set whether or not an image is attached.
            intentObject.Call<AndroidJavaObject>("setType", "image/jpeg");

            {
                var unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                var currentActivityObject = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
                currentActivityObject.Call("startActivity", intentObject);
            }
        }
    }
}
