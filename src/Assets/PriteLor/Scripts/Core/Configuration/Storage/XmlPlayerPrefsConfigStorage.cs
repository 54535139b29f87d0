namespace Assets.PriteLor.Scripts.Core.Configuration.Storage
{
    /// <summary>
    /// The XML form kept in player prefs under the config's path.
    /// </summary>
    public class XmlPlayerPrefsConfigStorage : XmlConfigStorage
    {
        public override bool IsFileStorage
        {
            get { return false; }
        }

        protected override string readText(ConfigInfo configInfo)
        {
            return ConfigStorageHelper.ReadPrefsText(configInfo);
        }

        protected override void writeText(ConfigInfo configInfo, string text)
        {
            ConfigStorageHelper.WritePrefsText(configInfo, text);
        }
    }
}
