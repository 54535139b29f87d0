/*
 * Checks IoCContainer's registrations: an implementation type is built lazily and once, an
 * instance replaces an earlier entry, and an unknown interface gives null.
 */
using Assets.DravonexFramework.Scripts.Core.AppResolutionProviders;
using Assets.DravonexFramework.Scripts.Core.IoC;
using Xunit;

namespace Game.Tests.Core
{
    public class IoCContainerTests
    {
        private interface ICounted
        {
        }

        private class Counted : ICounted
        {
            public static int Created;

            public Counted()
            {
                Created++;
            }
        }

        private interface IUnregistered
        {
        }

        [Fact]
        public void ImplementationTypeIsCreatedOnFirstRequestAndOnlyOnce()
        {
            // Created is static and lives across tests, so it is zeroed first.
            Counted.Created = 0;
            IoCContainer.Register<ICounted, Counted>();

            Assert.True(IoCContainer.Contains<ICounted>());
            // Registering alone constructs nothing; the first GetInstance builds the object and
            // the second gets the same one.
            Assert.Equal(0, Counted.Created);

            var first = IoCContainer.GetInstance<ICounted>();
            var second = IoCContainer.GetInstance<ICounted>();

            Assert.IsType<Counted>(first);
            Assert.Same(first, second);
            Assert.Equal(1, Counted.Created);
        }

        [Fact]
        public void RegisteredInstanceReplacesEarlierEntryAndUnknownGivesNull()
        {
            IoCContainer.Register<IAppResolutionProvider, DefaultLandscapeAppResolutionProvider>();
            var provider = new DefaultLandscapeAppResolutionProvider();
            IoCContainer.Register<IAppResolutionProvider>(provider);

            Assert.Same(provider, IoCContainer.GetInstance<IAppResolutionProvider>());
            Assert.False(IoCContainer.Contains<IUnregistered>());
            // An unregistered interface gives null rather than an exception.
            Assert.Null(IoCContainer.GetInstance<IUnregistered>());
        }
    }
}
