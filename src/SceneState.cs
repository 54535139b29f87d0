/// <summary>
/// A scene runs either in the background or as the active one; Null is a request for no change.
/// </summary>
public enum SceneState
{
    BackgroundMode,
    ActiveMode,
    Null
}
