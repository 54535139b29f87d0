/// <summary>
/// Initial toggle state: enabled or disabled.
/// </summary>
public enum ToggleInitializeStateType
{
    ENABLE, DISABLE
}
