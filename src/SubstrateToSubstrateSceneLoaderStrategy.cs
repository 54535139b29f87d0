/// <summary>
/// From one substrate scene to another: each replaces the other whole, as by default.
/// </summary>
public class SubstrateToSubstrateSceneLoaderStrategy : DefaultSceneLoaderStrategy
{
}
