/// <summary>
/// Timings shared by the framework's interface animations, in seconds.
/// </summary>
public static class BaseConstants
{
    public const float DefaultPopupFadeAnimationDuration = 0.2f;
    public const float DefaultPopupContentAnimationDuration = 0.2f;
}
