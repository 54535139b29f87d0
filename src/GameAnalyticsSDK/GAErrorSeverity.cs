/*
 * Debug starts at 1, so Critical is 5 and 0 names none.
 */
namespace GameAnalyticsSDK
{
    public enum GAErrorSeverity
    {
        Debug = 1,
        Info,
        Warning,
        Error,
        Critical
    }
}
