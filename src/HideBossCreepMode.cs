/// <summary>
/// Ways to hide a boss creep, numbered 1 to 5, combining explosions with permanent hiding or
/// falling.
/// </summary>
public enum HideBossCreepMode
{
    PermanentHide = 1,
    Fall = 2,
    ExplodeAndPermanentHide = 3,
    ExplodeDoubleAndPermanentHide = 4,
    ExplodeAndFall = 5
}
