/*
 * Supplies a prefab path as a string.
 */
namespace Assets.DravonexFramework.Scripts.Core.Singletons
{
    public interface IPrefabPath
    {
        string GetPrefabPath();
    }
}
