using System.Collections;

/// <summary>
/// Between two scenes drawn over the same substrate screenshot: the outgoing scene is replaced
/// without hiding its UI first, so the substrate picture stays in view.
/// </summary>
public class SubstrateDependantToSubstrateDependantSceneLoaderStrategy : DefaultSceneLoaderStrategy
{
    public override IEnumerator HideScene(ISceneController current)
    {
        yield break;
    }
}
