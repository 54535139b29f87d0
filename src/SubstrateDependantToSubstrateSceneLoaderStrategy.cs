/// <summary>
/// Back from a substrate-dependant scene to a substrate scene: the dependant scene's UI hides and
/// the substrate scene shows, as by default.
/// </summary>
public class SubstrateDependantToSubstrateSceneLoaderStrategy : DefaultSceneLoaderStrategy
{
}
