/*
 * Checks Singleton's lookup: one instance per type survives a scene load on its own GameObject, an
 * instance already in the scene is used without Init, and a destroyed one is replaced.
 */
using Assets.DravonexFramework.Scripts.Core.Singletons;
using UnityEngine;
using Xunit;

namespace Game.Tests.Core
{
    public class SingletonTests
    {
        private class Counted : Singleton<Counted>
        {
            public int Inits;
            public GameObject Root;

            protected override void Init(GameObject root)
            {
                Inits++;
                Root = root;
            }
        }

        [Fact]
        public void OneInstancePerTypeIsKeptAcrossASceneLoad()
        {
            EngineHost.Reset();
            EngineHost.RegisterScene("Next", () => new GameObject("scene object"));

            var app = Singleton<ArgoApp>.Instance;
            var counted = Counted.Instance;
            UnityEngine.SceneManagement.SceneManager.LoadScene("Next");
            EngineHost.RunFrame();

            // The scene loaded, yet ArgoApp and Counted are the same objects. ArgoApp exists once,
            // and Counted has its own GameObject, which Init received exactly once.
            Assert.NotNull(GameObject.Find("scene object"));
            Assert.Same(app, Singleton<ArgoApp>.Instance);
            Assert.Same(counted, Counted.Instance);
            Assert.Single(Object.FindObjectsOfType<ArgoApp>());
            Assert.NotSame(app.gameObject, counted.gameObject);
            Assert.Equal(1, counted.Inits);
            Assert.Same(counted.gameObject, counted.Root);
        }

        [Fact]
        public void InstanceInTheSceneIsUsedAndADestroyedOneIsReplaced()
        {
            EngineHost.Reset();
            var placed = new GameObject("placed").AddComponent<Counted>();

            Assert.Same(placed, Counted.Instance);
            // A placed instance is found, not created, so Init never runs for it.
            Assert.Equal(0, placed.Inits);

            // DestroyImmediate removes it at once, so the next Instance access builds a new one,
            // with Init run once.
            Object.DestroyImmediate(placed.gameObject);
            var created = Counted.Instance;

            Assert.NotNull(created);
            Assert.NotSame(placed, created);
            Assert.Equal(1, created.Inits);
        }
    }
}
