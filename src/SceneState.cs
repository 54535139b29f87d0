/// <summary>
/// A scene runs either in the background or as the active one.
/// </summary>
public enum SceneState
{
    BackgroundMode,
    ActiveMode
}
