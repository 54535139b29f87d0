using System.Collections;

/// <summary>
/// How one scene gives way to the next: what happens to the outgoing scene before the new one is
/// loaded, and how the loaded scene appears once it is ready. Strategies come from
/// SceneLoaderStrategyFactory.
/// </summary>
public abstract class SceneLoaderStrategy
{
    /// <summary>
    /// Runs before the new scene is loaded; current is null when no scene controller is loaded.
    /// </summary>
    public abstract IEnumerator HideScene(ISceneController current);

    /// <summary>
    /// Runs after the loaded scene's OnBeforeSceneShow and before its OnAfterSceneShow.
    /// </summary>
    public abstract IEnumerator ShowScene(ISceneController loaded);
}
