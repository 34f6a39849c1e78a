// Stand-in for the game's analytics service, which can't be had here: it logs each tracked event.
using UnityEngine;

public class AnalyticsManager {
    private static AnalyticsManager _instance;

    public static AnalyticsManager GetInstance() {
        if (_instance == null) {
            _instance = new AnalyticsManager();
        }
        return _instance;
    }

    public void TrackEarnPoints(int points) {
        Debug.Log("[AnalyticsManager] TrackEarnPoints " + points);
    }
}
