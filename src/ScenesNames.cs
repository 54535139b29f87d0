/// <summary>
/// Holds scene name strings as constants; ExternalScenes has no members.
/// </summary>
public class ExternalScenes { }
public class ScenesNames
{
    public const string MAIN = "MainScene";
    public const string START_SCREEN = "StartScreen";
    public const string TEST_SCREEN = "TestScreen";

}
