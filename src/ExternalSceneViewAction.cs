/// <summary>
/// One step of ExternalScenesManager.ApplyViewActionsSequence: show or hide the named external
/// scene with the given context.
/// </summary>
public class ExternalSceneViewAction
{
    public ExternalSceneViewActionType ActionType { get; private set; }
    public string SceneName { get; private set; }
    public object Context { get; private set; }

    public ExternalSceneViewAction(ExternalSceneViewActionType actionType, string sceneName, object context = null)
    {
        ActionType = actionType;
        SceneName = sceneName;
        Context = context;
    }
}
