/*
 * Enumerates ad actions, with Undefined as 0 and the rest 1 to 6.
 */
namespace GameAnalyticsSDK
{
	public enum GAAdAction
	{
		Undefined = 0,
		Clicked = 1,
		Show = 2,
		FailedShow = 3,
		RewardReceived = 4,
		Request = 5,
		Loaded = 6,
	}
}
