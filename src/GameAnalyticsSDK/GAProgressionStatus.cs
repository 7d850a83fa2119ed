/*
 * Enumerates progression statuses: Undefined 0, Start 1, Complete 2, Fail 3.
 */
namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus
    {
        Undefined = 0,
        Start = 1,
        Complete = 2,
        Fail = 3,
    }
}
