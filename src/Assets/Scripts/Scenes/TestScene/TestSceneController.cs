/*
 * Test scene that fills a carousel with eight pooled items and moves it to index 2 in Start. It
 * fits into SceneController with an empty context, and each of its lifecycle coroutines ends at
 * once. onSceneReady only writes a trace line through Debug.LogError.
 */
using Assets.Scripts.Scenes.TestScene.Widget.Core;
using Assets.Scripts.Scenes.TestScene.Widget;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Scenes.TestScene
{
    public class TestSceneContext
    {
    }

    public class TestSceneController : SceneController<TestSceneContext>
    {
        [SerializeField]
        private MyCarouselImpl myCarousel;

        void Start()
        {
            init();
        }

        public override string GetSceneName()
        {
            return "TestScreen";
        }

        protected override TestSceneContext getSceneContext()
        {
            return new TestSceneContext();
        }

        protected override IEnumerator onSceneReady(TestSceneContext context)
        {
            Debug.LogError("TestSceneController.onSceneReady()");
            yield break;
        }

        protected override IEnumerator onBeforeSceneShow(TestSceneContext context)
        {
            yield break;
        }

        protected override IEnumerator onAfterSceneShow(TestSceneContext context)
        {
            yield break;
        }

        protected override IEnumerator onBeforeSceneUnload(string newScenName)
        {

            yield break;
        }

        private void actualizeSelectContent(Boolean finished)
        {
            if (finished)
            {
                Debug.LogError("finished actualize select content");
            }
        }

        private void onScrollStarted()
        {
            Debug.LogError("scroll started");
        }

        private void init()
        {
            // Init(8) takes eight items from the pool and names them 0 to 7, so index 2 is the
            // item named "2".
            myCarousel.Init(8);
            myCarousel.MoveToIndex(2);
        }
    }
}
