/*
 * Forwards each press-down on this object to TeachingWidget.OnTeachingColliderTap. The release
 * call, with press false, is ignored.
 */
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.UI.Teaching
{
    public class TeachingWidgetCollider : MonoBehaviour
    {
        [SerializeField]
        private TeachingWidget teachingWidget;

        void OnPress(bool press)
        {
            if (press)
            {
                teachingWidget.OnTeachingColliderTap();
            }
        }
    }
}
