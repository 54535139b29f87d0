/*
 * Shows a status label for each line index, colouring and titling it as locked, effect or free
 * depending on which index sets contain it. Awake paints every label free.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Barier
{
    public class TestBarierStateView : MonoBehaviour
    {	
    	[SerializeField]
        List<UILabel> lines;
    	[SerializeField]
        Color freeColor = Color.white;
    	[SerializeField]
        Color effectColor = Color.white;
    	[SerializeField]
        Color lockColor = Color.white;
        string freeText = "FREE";
        string effectText = "EFFECT";
        string lockText = "LOCK";

        void Awake()
        {
            Refresh ();
        }

        public void Refresh()
        {
            // Empty sets match no index, so every label falls through to the free colour and text.
            Refresh ( new LinkedList<int> (), new List<int> () );
        }

        /// <summary>
        /// Movers wins over effects, and indices beyond the label list are ignored. For example,
        /// with three labels, movers {1} and effects {1, 2} show FREE, LOCK, EFFECT.
        /// </summary>
        public void Refresh( ICollection<int> movers, ICollection<int> effects )
        {
            for (int i = 0; i < lines.Count; i++)
            {
                if (movers.Contains (i))
                {
                    lines [i].color = lockColor;
                    lines [i].text = lockText;
                }
                else
                if (effects.Contains (i))
                {
                    lines [i].color = effectColor;
                    lines [i].text = effectText;
                }
                else
                {
                    lines [i].color = freeColor;
                    lines [i].text = freeText;
                }
            }
        }
    }
}
