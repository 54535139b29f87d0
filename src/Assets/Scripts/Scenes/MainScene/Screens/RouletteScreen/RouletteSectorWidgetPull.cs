/*
 * Pool of RouletteSectorWidget instances for the roulette wheel, built with false passed to its
 * base and an initial size of 8.
 */
using Assets.PriteLor.Scripts.Core.Collections;

namespace Assets.Scripts.Scenes.MainScene.Screens.RouletteScreen
{
    public class RouletteSectorWidgetPull : ArgoPoolController<RouletteSectorWidget>
    {
        public RouletteSectorWidgetPull()
            : base(false)
        {
        }

        public override int GetInitialPoolSize()
        {
            // Eight matches the eight sectors RouletteWidget takes in Init.
            return 8;
        }
    }
}
