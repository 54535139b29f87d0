/*
 * Carousel entry view. Name reads and writes nameLabel.text directly, so the label is the only
 * place the name is stored. MyCarouselImpl writes to metaLabel.
 */
using UnityEngine;

namespace Assets.Scripts.Scenes.TestScene.Widget
{
    public class MyItem : MonoBehaviour
    {
        [SerializeField]
        public UILabel nameLabel;

        [SerializeField]
        public UILabel metaLabel;

        public string Name
        {
            get
            {
                return nameLabel.text;
            }
            set
            {
                nameLabel.text = value;
            }
        }
    }
}
