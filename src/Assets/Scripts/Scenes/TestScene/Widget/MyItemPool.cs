/*
 * Pool of MyItem views with an initial size of 10, more than the eight items the test carousel
 * takes.
 */
using Assets.PriteLor.Scripts.Core.Collections;
using UnityEngine;

namespace Assets.Scripts.Scenes.TestScene.Widget
{
    public class MyItemPool : ArgoPoolController<MyItem>
    {
        public MyItemPool():base(false)
        { }

        public override int GetInitialPoolSize()
        {
            return 10;
        }
    }
}
