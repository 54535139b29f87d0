/*
 * Supplies a settings location as a folder and a file name.
 */
namespace Assets.DravonexFramework.Scripts.Core.Singletons
{
    public interface ISettingsPath
    {
        string GetFolder();
        string GetFileName();
    }
}
