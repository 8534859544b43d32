/*
 * Declares read-only player statistics: session counts and lengths, days since last play,
 * purchases, percentiles, churn and spend probabilities, and predicted spend over 28 days.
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

        float getHighSpenderProbability();

        float getTotalSpendNext28Days();
    }
}
