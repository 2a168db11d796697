/*
 * Getters for one player's statistics: floats for session length, churn, percentiles and spend
 * probability; ints for days since last played, purchases and sessions.
 */
namespace Com.Google.Android.Gms.Games.Stats
{
	public interface PlayerStats
	{
		float getAverageSessionLength();
		
		float getChurnProbability();
		
		int getDaysSinceLastPlayed();
		
		int getNumberOfPurchases();
		
		int getNumberOfSessions();
		
		float getSessionPercentile();
		
		float getSpendPercentile();
		
		float getSpendProbability();
	}
}
