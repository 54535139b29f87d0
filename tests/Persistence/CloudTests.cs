/*
 * Checks that the cloud manager, with no cloud plugin configured by Start, is disabled. Its get
 * and set requests both call back with failure.
 */
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.PriteLor.Scripts.Core.Clouds;
using Assets.PriteLor.Scripts.Core.Clouds.Datas;
using Assets.PriteLor.Scripts.Core.Clouds.Responses;
using Game.Tests.Monetization;
using Xunit;

namespace Game.Tests.Persistence
{
    public class CloudTests
    {
        [Fact]
        public void WithNoCloudPluginConfiguredRequestsAnswerFailureAtOnce()
        {
            AdsTests.Start();
            var cloud = Singleton<CloudManager>.Instance;
            CloudResponseWithItem<StringCloudData> got = null;
            CloudResponse set = null;

            cloud.GetData<StringCloudData>("player", response => got = response);
            cloud.SetData(new StringCloudData("player", "{}"), response => set = response);

            Assert.False(cloud.Enable);
            // got and set are filled here because both callbacks ran within the calls themselves.
            Assert.False(got.IsSuccess);
            Assert.Null(got.Item);
            Assert.False(set.IsSuccess);
        }
    }
}
