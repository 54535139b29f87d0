// Stands in for the GameAnalytics SDK's GameAnalyticsSDK.Events.GA_SpecialEvents component.
using UnityEngine;

namespace GameAnalyticsSDK.Events
{
    /// <summary>
    /// Component the SDK adds beside GameAnalytics for its own automatic events; it sends none
    /// here.
    /// </summary>
    public class GA_SpecialEvents : MonoBehaviour
    {
    }
}
