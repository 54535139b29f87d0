// Stands in for the Google Play Games plugin's GooglePlayGames.PlayGamesLocalUser: the player on
// this device, signed in by PlayGamesPlatform without any account.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesLocalUser : ILocalUser
    {
        private bool signedIn;

        internal PlayGamesLocalUser()
        {
        }

        public void Authenticate(Action<bool> callback)
        {
            PlayGamesPlatform.Instance.Authenticate(this, callback);
        }

        public bool authenticated
        {
            get { return signedIn; }
        }

        public string userName
        {
            get { return signedIn ? "Player" : string.Empty; }
        }

        public string id
        {
            get { return signedIn ? "local_player" : string.Empty; }
        }

        public Texture2D image
        {
            get { return null; }
        }

        internal void SignIn()
        {
            signedIn = true;
        }
    }
}
