/*
 * Enumerates ad errors, with Undefined as 0 and specific causes 1 to 6.
 */
namespace GameAnalyticsSDK
{
	public enum GAAdError
	{
		Undefined = 0,
		Unknown = 1,
		Offline = 2,
		NoFill = 3,
		InternalError = 4,
		InvalidRequest = 5,
		UnableToPrecache = 6,
	}
}
