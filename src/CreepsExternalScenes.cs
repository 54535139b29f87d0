/// <summary>
/// Names of the external scenes.
/// </summary>
public class CreepsExternalScenes
{
    /// <summary>
    /// These values must match the scene names used when loading.
    /// </summary>
    public const string ExternalGameOver = "ExternalGameOver";
    public const string ExternalStartScreen = "ExternalStartScreen";
}
