/// <summary>
/// Sound identifiers with explicit values: None is -1, and the rest run from 0 to 27 in order,
/// giving 28 contiguous values.
/// </summary>
public enum SoundType
{
    None = -1,
    BarierMoveEven = 0,
    BarierMoveOdd = 1,
    CreepHitCoin = 2,
    CreepHitCoinBonus = 3,
    CreepHitEvil = 4,
    CreepHitChar = 5,
    CreepPass = 6,
    CreepPass2 = 7,
    CreepPass3 = 8,
    BossArrival = 9,
    BossLazerAim = 10,
    BossLazerShoot = 11,
    BossExplode = 12,
    BossMove = 13,
    ButtonClick = 14,
    CheckboxOn = 15,
    CheckboxOff = 16,
    Scroll = 17,
    TimerTick = 18,
    CoinTakeTick = 19,
    GatchaPlay = 20,
    GatchaTakeSkin = 21,
    GameStart = 22,
    GameOver = 23,
    GameWin = 24,
    DailyAwardTake = 25,
    GamePauseOn = 26,
    GamePauseOff = 27
}
