/*
 * Data for the game-over screen. The parameterless constructor marks a restore with no result, and
 * the other records win and stars with Restore false.
 */
namespace Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen
{
    public class GameOverScreenContext
    {
        public GameOverScreenContext()
        {
            this.Restore = true;		
        }

        public GameOverScreenContext(bool win, int stars)
        {
            this.Win = win;
            this.Stars = stars;
            this.Restore = false;
        }

        public bool Win { get; protected set; }
        public int Stars { get; protected set; }
        public bool Restore { get; protected set; }
    }
}
