/*
 * Serializable data for one background look: its type key, a sketch texture with a tint,
 * background and ground textures, and a list of creep textures, all exposed read-only.
 * BackgroundStyleSingletone finds entries by matching Style.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Gameplay
{
    [Serializable]
    public class BackgroundStyle
    {
        [SerializeField] private BackgroundStyleType style;
        [SerializeField] private Texture bgSketch;
        /// <summary>
        /// Defaults to opaque white, which leaves the sketch untinted.
        /// </summary>
        [SerializeField] private Color bgSketchColor = new Color(1, 1, 1, 1);

        [SerializeField] private Texture bgTexture;
        [SerializeField] private Texture groundTexture;
        /// <summary>
        /// CreepsPoolController reads only element 0, so the list needs at least one texture for
        /// dangerous creeps.
        /// </summary>
        [SerializeField] private List<Texture> creepTexture;

        public BackgroundStyleType Style { get { return style; } }
        public Texture BgSketch { get { return bgSketch; } }
        public Color BgSketchColor { get { return bgSketchColor; } }
        public Texture BgTexture { get { return bgTexture; } }
        public Texture GroundTexture { get { return groundTexture; } }
        public List<Texture> CreepTexture { get { return creepTexture; } }
    }
}
