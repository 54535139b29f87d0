/// <summary>
/// Two states for a cyclical animation widget: ACTIVE and INACTIVE.
/// </summary>
public enum CyclicalAnimationWidgetStateType
{
    ACTIVE, INACTIVE
}
