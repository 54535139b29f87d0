/// <summary>
/// Boss creep display modes numbered from 1, so the default value 0 matches no member.
/// </summary>
public enum ShowBossCreepMode
{
    Fly = 1,
    FlyWithNeon = 2,
    FlyWithShrink = 3,
    ShowPermanent = 4,
    ShowPermanentWithNeon = 5,
    ShowPermanentWithShrink = 6,
    ShowPermanentWithShrinkAndNeon = 7
}
