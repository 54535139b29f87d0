using System.Collections;

/// <summary>
/// The outgoing scene's UI goes to background mode before the switch and the loaded scene's UI
/// comes to active mode once it is ready.
/// </summary>
public class DefaultSceneLoaderStrategy : SceneLoaderStrategy
{
    public override IEnumerator HideScene(ISceneController current)
    {
        if (current != null)
        {
            yield return current.ChangeState(SceneState.BackgroundMode);
        }
    }

    public override IEnumerator ShowScene(ISceneController loaded)
    {
        if (loaded != null)
        {
            yield return loaded.ChangeState(SceneState.ActiveMode);
        }
    }
}
