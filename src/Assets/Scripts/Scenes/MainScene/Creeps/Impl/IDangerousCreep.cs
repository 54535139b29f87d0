/*
 * Lets an implementer be handed a Texture for its view.
 */
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Creeps.Impl
{
    public interface IDangerousCreep
    {
        void SetViewTexture(Texture texture);
    }
}
