namespace Assets.PriteLor.Scripts.Core.Configuration.Storage
{
    /// <summary>
    /// The versioned binary form kept in player prefs under the config's path.
    /// </summary>
    public class VersionedBinaryPlayerPrefsConfigStorage : VersionedBinaryConfigStorage
    {
        public override bool IsFileStorage
        {
            get { return false; }
        }

        protected override byte[] readBytes(ConfigInfo configInfo)
        {
            return ConfigStorageHelper.ReadPrefsBytes(configInfo);
        }

        protected override void writeBytes(ConfigInfo configInfo, byte[] bytes)
        {
            ConfigStorageHelper.WritePrefsBytes(configInfo, bytes);
        }
    }
}
