/*
 * Declares four parameterless callbacks, one for each ATT status named in its method suffix.
 */
namespace GameAnalyticsSDK
{
	public interface IGameAnalyticsATTListener
	{
		void GameAnalyticsATTListenerNotDetermined();

		void GameAnalyticsATTListenerRestricted();

		void GameAnalyticsATTListenerDenied();

		void GameAnalyticsATTListenerAuthorized();
	}
}
