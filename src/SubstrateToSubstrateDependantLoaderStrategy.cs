using System.Collections;

/// <summary>
/// From a substrate scene to a scene drawn over its screenshot: the substrate's UI is left as it
/// is, since the screenshot taken before the switch already shows it under the new scene.
/// </summary>
public class SubstrateToSubstrateDependantLoaderStrategy : DefaultSceneLoaderStrategy
{
    public override IEnumerator HideScene(ISceneController current)
    {
        yield break;
    }
}
