/*
 * Enumerates ad types, with Undefined as 0 and the formats 1 to 6.
 */
namespace GameAnalyticsSDK
{
    public enum GAAdType
    {
        Undefined = 0,
        Video = 1,
        RewardedVideo = 2,
        Playable = 3,
        Interstitial = 4,
        OfferWall = 5,
        Banner = 6,
    }
}
