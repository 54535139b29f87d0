/// <summary>
/// Game mode: Default is 1 and Bonus is 2, with no member at zero.
/// </summary>
public enum GameMode
{
    Default = 1,
    Bonus = 2,
}
