/*
 * Controller for dangerous creeps. Its texture can be swapped at runtime, falling past the barrier
 * does nothing, and passing it plays one of three pass sounds chosen at random.
 */
using System;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Creeps.Impl
{
    public class EvilCreepController : Creep, IDangerousCreep
    {
        [SerializeField]
        private CreepType creepType;

        /// <summary>
        /// Shared by all instances. After one creep of a wave plays the pass sound, later passes
        /// with the same WaveIndex stay silent until a creep from a different wave passes.
        /// </summary>
        public static int LastPassWaveSoundIndex = -1;

        public override CreepType CreepType { get { return creepType; } }

        [SerializeField]
        private UITexture viewTexture;

        public void SetViewTexture(Texture texture)
        {
            viewTexture.mainTexture = texture;
        }

        protected override void onBarierFall()
        {
            // do nothing
        }

        protected override void onBarierPass()
        {
            playSound();
        }

        private void playSound()
        {
            if (LastPassWaveSoundIndex != WaveIndex)
            {
                LastPassWaveSoundIndex = WaveIndex;

                // The int overload excludes the upper bound, so the result is 0, 1 or 2, matching
                // the three cases below.
                var soundIndex = UnityEngine.Random.Range(0, 3);

                switch (soundIndex)
                {
                    case 0: CreepsSoundProvider.PlaySound(SoundType.CreepPass); break;
                    case 1: CreepsSoundProvider.PlaySound(SoundType.CreepPass2); break;
                    case 2: CreepsSoundProvider.PlaySound(SoundType.CreepPass3); break;
                }
            }
        }
    }

}
