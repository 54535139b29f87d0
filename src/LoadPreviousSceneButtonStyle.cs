/// <summary>
/// Button shape for loading the previous scene: circle or quadrate.
/// </summary>
public enum LoadPreviousSceneButtonStyle
{
    CIRCLE, QUADRATE
}
