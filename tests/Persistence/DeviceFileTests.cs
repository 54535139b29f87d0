/*
 * Checks that device-level configuration survives being written and read back. The shipped
 * DeviceFileSingleton is saved with an explicit Save, and the binary Counters config defined here
 * is saved through the pause hook. Each test gets its own PersistentDataPath under the temp
 * folder, so saved files do not carry over between tests. EngineHost.Reset sits between writing
 * and loading so that the assertions check a newly loaded object rather than the instance that was
 * just edited.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Assets.DravonexFramework.Scripts.Core.Configuration;
using Assets.DravonexFramework.Scripts.Core.Configuration.DictionarySerialization.Fields;
using Assets.DravonexFramework.Scripts.Core.IoC;
using Assets.PriteLor.Scripts.Core.Configuration;
using Assets.Scripts.Common.Datas.Files;
using Assets.Scripts.CommonImpl.Configuration;
using UnityEngine;
using Xunit;

namespace Game.Tests.Persistence
{
    public class DeviceFileTests
    {
        public DeviceFileTests()
        {
            EngineHost.Reset();
            // The "N" format gives 32 hex digits with no hyphens, which keeps the folder name
            // path-safe. It is set after Reset and before the config initializer runs.
            EngineHost.PersistentDataPath = Path.Combine(Path.GetTempPath(), "config-tests", Guid.NewGuid().ToString("N"));
            new PixelCreepsConfigInitializer().Init();
            IoCContainer.Register<IAppVersionManager>(new AppVersionManager());
        }

        /// <summary>
        /// Launches = 1 is the only key, and IntField uses it as its dictionary key.
        /// </summary>
        private enum CounterKey
        {
            Launches = 1
        }

        /// <summary>
        /// Stores one boxed value under key 1. Loading uses the indexer, so with a plain Dictionary
        /// a missing key throws KeyNotFoundException instead of leaving the old value in place.
        /// </summary>
        private class IntField : IDicField
        {
            public int Key { get { return (int)CounterKey.Launches; } }
            public object Value { get; set; }

            public void LoadFromDic(IDictionary<int, object> dic)
            {
                Value = dic[Key];
            }

            public void WriteToDic(IDictionary<int, object> dic)
            {
                dic[Key] = Value;
            }
        }

        /// <summary>
        /// A binary device config with a single field that starts at 0.
        /// </summary>
        private class Counters : DeviceBinaryConfigSingleton<Counters, CounterKey>
        {
            public readonly IntField Launches;

            public Counters() : this(new IntField { Value = 0 })
            {
            }

            /// <summary>
            /// The same IntField instance goes both into the list handed to the base and into
            /// Launches, so writing Launches.Value changes what the base class writes out.
            /// </summary>
            private Counters(IntField launches) : base(new List<IDicField> { launches })
            {
                Launches = launches;
            }
        }

        [Fact]
        public void CountersSurviveASaveAndAFreshLoad()
        {
            var deviceFile = DeviceConfigSingleton<DeviceFileSingleton>.Instance;
            deviceFile.Statistic.TotalSessions = 7;
            deviceFile.Statistic.TotalSets = 3;
            deviceFile.Ads.SetsPerDay = 2;
            deviceFile.Save();
            // The Reset here means the load below builds a new object from stored data.
            EngineHost.Reset();

            // The id is the type name plus "_ConfigId", the same pattern used for Counters below.
            var loaded = ConfigManager.LoadConfig<DeviceFileSingleton>("DeviceFileSingleton_ConfigId");

            Assert.Equal(7, loaded.Statistic.TotalSessions);
            Assert.Equal(3, loaded.Statistic.TotalSets);
            Assert.Equal(2, loaded.Ads.SetsPerDay);
            // Analytics was never set, yet the loaded object must still carry it.
            Assert.NotNull(loaded.Analytics);
        }

        [Fact]
        public void ABinaryDeviceConfigIsSavedUnderItsTypeWhenTheApplicationPauses()
        {
            Counters.Instance.Launches.Value = 5;
            // There is no Save call in this test, so the value 5 can only reach storage through
            // the pause handling.
            EngineHost.Pause(true);
            EngineHost.Reset();

            var loaded = ConfigManager.LoadConfig<Counters>("Counters_ConfigId");

            Assert.Equal(5, loaded.Launches.Value);
        }
    }
}
