/*
 * Male is 1 and Female 2; the zero default matches neither.
 */
namespace GameAnalyticsSDK
{
    public enum GAGender
    {
        Male = 1,
        Female = 2
    }
}
