/*
 * Scene component with serialized references to two splash textures, ipadSplashPicture and
 * iphoneSplashPicture, and a splashTexture UITexture.
 */
using UnityEngine;

namespace Assets.Scripts.Scenes.StartScreenScene
{
    public class SplashScreenController : MonoBehaviour
    {

        [SerializeField]
        private Texture ipadSplashPicture;

        [SerializeField]
        private Texture iphoneSplashPicture;

        [SerializeField]
        private UITexture splashTexture;

        void Awake()
        {
        }
    }
}
