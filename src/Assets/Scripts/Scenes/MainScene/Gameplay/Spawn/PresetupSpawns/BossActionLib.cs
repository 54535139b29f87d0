/*
 * Builds the scripted action sequences for bosses as lists of BossLifeAction entries, picked by an
 * integer pattern number. Each entry is either a move carrying an Index2 and a float, or a shoot
 * that is bare or carries a list of LineShoot values. The one-argument GetBossActions holds the
 * patterns and builds a new list on every call. The two-argument overload puts one extra move in
 * front and then appends that same pattern, so both overloads return the same pattern for the same
 * number.
 */
namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.PresetupSpawns
{
    using System.Collections.Generic;

    using Assets.DravonexFramework.Scripts.Core;
    using Assets.PriteLor.Scripts.Core.Structs;

    /// <summary>
    /// Holds nothing but static members, so callers use the type name directly and never need an
    /// instance.
    /// </summary>
    public class BossActionLib
    {
        /// <summary>
        /// Empty constructor; since every method is static, an instance carries no state and is not
        /// needed to get patterns.
        /// </summary>
        public BossActionLib()
        {
        }

        /// <summary>
        /// Returns the pattern for i preceded by one move to Index2(0, 0) whose float is the given
        /// delay. Example: GetBossActions(2, 1.5f) gives six entries, first the (0, 0) move with
        /// 1.5f and then the five entries of pattern 2. For 4 or any unknown number the pattern is
        /// empty, so the result holds only that leading move and is never empty.
        /// </summary>
        public static List<BossLifeAction> GetBossActions(int i, float delay)
        {
            // The leading move is placed first so that it always comes before every entry of the
            // chosen pattern.
            var list = new List<BossLifeAction> { new BossMoveLifeAction(new Index2(0, 0), delay) };
            // Calls the one-argument overload, not this one, so there is no recursion; the
            // appended entries come from a freshly built list.
            list.AddRange(BossActionLib.GetBossActions(i));
            return 
                list;
        }

        /// <summary>
        /// Picks a hard-coded pattern by number, building a new list each time so a caller can
        /// change its copy without touching later results. Numbers 1 to 10 are handled; 4 and any
        /// value outside that range, including zero and negatives, give an empty list rather than
        /// null.
        /// </summary>
        public static List<BossLifeAction> GetBossActions(int i)
        {
            switch (i)
            {
                // Seventeen entries; every shoot here uses the parameterless constructor, so none
                // of them carries a LineShoot list.
                case 1:
                    return new List<BossLifeAction>
                      {
                          new BossMoveLifeAction(new Index2(7, 0), .5f),
                          new BossShootLifeAction(),
                          new BossMoveLifeAction(new Index2(-6, 0), .3f),
                          new BossShootLifeAction(),
                          new BossMoveLifeAction(new Index2(7, 0),.5f),
                          new BossMoveLifeAction(new Index2(-7, 0),.5f),
                          new BossMoveLifeAction(
                           new Index2(0, -4),1),
                          new BossMoveLifeAction(
                           new Index2(0, 4),1),
                          new BossShootLifeAction(),
                          new BossMoveLifeAction(new Index2(3, 0),.3f),
                          new BossShootLifeAction(),
                          new BossMoveLifeAction(new Index2(3, 0),.3f),
                          new BossMoveLifeAction(new Index2(-5, 0),.3f),
                          new BossShootLifeAction(),
                          new BossMoveLifeAction(new Index2(0, -3),.3f),
                          new BossShootLifeAction(),
                          new BossMoveLifeAction(
                           new Index2(0, 3),.3f)
                      };

                // Five entries, alternating moves with parameterless shoots and ending on a move.
                case 2:
                    return new List<BossLifeAction>
                               {
                                   new BossMoveLifeAction(new Index2(-6, 0),.5f),
                                   new BossShootLifeAction(),
                                   new BossMoveLifeAction(new Index2(4, 0),.5f),
                                   new BossShootLifeAction(),
                                   new BossMoveLifeAction(new Index2(1, 0),.2f),
                               };

                // The shoots here pass LineShoot lists built with two arguments. In the third and
                // fourth shoots the second argument steps 0, .1f, .2f, .3f, while the first runs
                // 1, 3, 5, 7 and then 8, 6, 4, 2.
                case 3:
                    return new List<BossLifeAction>
                               {

                                   new BossMoveLifeAction(new Index2(-1, 0),.3f),
                                   new BossMoveLifeAction(new Index2(1, 0),.3f),
                                   new BossMoveLifeAction(new Index2(1, 0),.3f),
                                   new BossMoveLifeAction(new Index2(-1, 0),.3f),
                                   new BossShootLifeAction(new List<LineShoot> {
                                       new LineShoot(1,0),
                                       new LineShoot(3,0)
                                   }),
                                   new BossMoveLifeAction(new Index2(0, -1),1),
                                   new BossShootLifeAction(new List<LineShoot> {
                                       new LineShoot(6,0),
                                       new LineShoot(8,0)
                                   }),
                                   new BossMoveLifeAction(new Index2(0, 2),1),
                                   new BossShootLifeAction(new List<LineShoot> {
                                       new LineShoot(1,0),
                                       new LineShoot(3,.1f),
                                       new LineShoot(5,.2f),
                                       new LineShoot(7,.3f)
                                   }),
                                   new BossMoveLifeAction(new Index2(0, 0),.1f),
                                   new BossShootLifeAction(new List<LineShoot> {

                                       new LineShoot(8,0),
                                       new LineShoot(6,.1f),
                                       new LineShoot(4,.2f),
                                       new LineShoot(2,.3f)
                                   }), 
                                   new BossMoveLifeAction(new Index2(0, -1),.5f),
                               };

                // Returns the same empty result as the default branch; through the two-argument
                // overload it leaves only the leading move.
                case 4:
                    return new List<BossLifeAction>();

                // The two shoots each carry a single LineShoot made with the one-argument
                // constructor. They stay two separate entries, one after the other, rather than
                // one shoot holding both lines.
                case 5:
                    return new List<BossLifeAction>
                               {

                                   new BossMoveLifeAction(new Index2(0, -2),.5f),
                                   new BossMoveLifeAction(new Index2(0, 1),.2f),
                                   new BossShootLifeAction(new List<LineShoot>() { new LineShoot(1) }),
                                   new BossShootLifeAction(new List<LineShoot>() { new LineShoot(8) }),
                                    new BossMoveLifeAction(
                           new Index2(0, 12),1.5f)
                               };

                // Holds two back-to-back Index2(0, 0) moves that differ only in their float, 1.5f
                // then 1.3f. The last shoot carries two LineShoot values, 2 and 4, in one entry.
                case 6:
                    return new List<BossLifeAction>
                               {

                                   new BossMoveLifeAction(new Index2(0, -2),.5f),
                                   new BossMoveLifeAction(new Index2(0, 1),.2f),
                                   new BossMoveLifeAction(new Index2(0, 0),1.5f),
                                   new BossMoveLifeAction(new Index2(0, 0),1.3f),
                                   new BossMoveLifeAction(new Index2(0, 1),.8f),
                                   new BossMoveLifeAction(new Index2(6, 0),.8f),
                                   new BossMoveLifeAction(new Index2(-6, 0),.8f),
                                   new BossMoveLifeAction(new Index2(3, 0),.8f),
                                   new BossMoveLifeAction(new Index2(0, -5),.6f),
                                   new BossMoveLifeAction(new Index2(-2, 0),.3f),
                                 new BossShootLifeAction(new List<LineShoot>() { new LineShoot(3) }),
                           new BossMoveLifeAction(new Index2(2, 0),.3f),
                                 new BossShootLifeAction(new List<LineShoot>() { new LineShoot(3) }),
                           new BossMoveLifeAction(new Index2(-1, 0),.3f),
                           new BossShootLifeAction(new List<LineShoot>() { new LineShoot(2), new LineShoot(4) }),
                           new BossMoveLifeAction(new Index2(0, 5),.5f)
                               };

                // Begins with the same four moves as pattern 6 and contains a single parameterless
                // shoot.
                case 7:
                    return new List<BossLifeAction>
                               {

                                   new BossMoveLifeAction(new Index2(0, -2),.5f),
                                   new BossMoveLifeAction(new Index2(0, 1),.2f),
                                   new BossMoveLifeAction(new Index2(0, 0),1.5f),
                                   new BossMoveLifeAction(new Index2(0, 0),1.3f),
                                   new BossMoveLifeAction(new Index2(0, -3),.8f),
                                   new BossMoveLifeAction(new Index2(-3, 0),.8f),
                            new BossShootLifeAction(),
                           new BossMoveLifeAction(new Index2(-3, 0),.8f),
                           new BossMoveLifeAction(new Index2(0, 4),.8f),
                           new BossMoveLifeAction(new Index2(5, 0),.8f),
                           new BossMoveLifeAction(new Index2(-4, 0),1f),
                               };

                // The later moves pass Index2 values with both parts nonzero, each followed by a
                // shoot with one line (4) or two lines (3 and 5).
                case 8:
                    return new List<BossLifeAction>
                               {
                                   new BossMoveLifeAction(new Index2(0, 0),.5f),
                                   new BossMoveLifeAction(new Index2(1, 0),.5f),
                                   new BossMoveLifeAction(new Index2(-1, 0),.5f),
                                   new BossMoveLifeAction(new Index2(-1, 0),.5f),
                                   new BossMoveLifeAction(new Index2(0, 0),1.5f),
                                   new BossMoveLifeAction(new Index2(1, 0),.5f),
                                   new BossMoveLifeAction(new Index2(0, 0),1.5f),

                                   new BossMoveLifeAction(new Index2(-3, -3),.8f),
                                   new BossShootLifeAction(new List<LineShoot>() { new LineShoot(4) }),
                                   new BossMoveLifeAction(new Index2(3, -3),.8f),
                                   new BossShootLifeAction(new List<LineShoot>() { new LineShoot(3), new LineShoot(5) }),

                                   new BossMoveLifeAction(new Index2(3, 3),.8f),
                                   new BossShootLifeAction(new List<LineShoot>() { new LineShoot(4) }),
                                   new BossMoveLifeAction(new Index2(-3, 3),.8f),
                                   new BossShootLifeAction(new List<LineShoot>() { new LineShoot(3), new LineShoot(5) }),
                               };

                case 9:
                    return new List<BossLifeAction>
                               {
                                   new BossMoveLifeAction(new Index2(0, 0),.5f),
                                   new BossMoveLifeAction(new Index2(1, 0),.5f),
                                   new BossMoveLifeAction(new Index2(-1, 0),.5f),
                                   new BossMoveLifeAction(new Index2(-1, 0),.5f),
                                   new BossShootLifeAction(new List<LineShoot>() { new LineShoot(1) }),
                                   new BossMoveLifeAction(new Index2(1, 0),.5f),
                                   new BossShootLifeAction(new List<LineShoot>() { new LineShoot(8) }),
                                   new BossMoveLifeAction(new Index2(0, 12),1.5f),
                               };

                // Mixes single-line and paired-line shoots. The 2.5f on the second move is the
                // largest float used in any pattern.
                case 10:
                    return new List<BossLifeAction>
                               {
                                   new BossMoveLifeAction(new Index2(-1, 0),.8f),
                                   new BossMoveLifeAction(new Index2(3, 0),2.5f),
                                   new BossMoveLifeAction(new Index2(-3, 0),.25f),
                                   new BossShootLifeAction(new List<LineShoot>() { new LineShoot(3), new LineShoot(5) }),
                                   new BossShootLifeAction(new List<LineShoot>() { new LineShoot(2), new LineShoot(6) }),
                                   new BossMoveLifeAction(new Index2(0, 1),.5f),
                                   new BossShootLifeAction(new List<LineShoot>() { new LineShoot(4) }),
                                   new BossShootLifeAction(new List<LineShoot>() { new LineShoot(4) }),

                                   new BossMoveLifeAction(new Index2(3, -3),.3f),
                                   new BossShootLifeAction(new List<LineShoot>() { new LineShoot(4) }),
                                   new BossMoveLifeAction(new Index2(-4, 4),.6f),
                                    new BossShootLifeAction(new List<LineShoot>() { new LineShoot(2), new LineShoot(6) }),
                                    new BossMoveLifeAction(new Index2(0, -2),.3f),
                                    new BossShootLifeAction(new List<LineShoot>() { new LineShoot(3), new LineShoot(5) })
                               };

                // Reached for any number without a case; the caller gets an empty list, never an
                // exception.
                default:
                    return new List<BossLifeAction>();
            }
        }
    }
}
