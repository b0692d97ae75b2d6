/*
 * Date helpers: compare stores date1 minus date2 in the shared difference field and tests whether
 * it exceeds the given hours, and getDifference measures the time since the last menu ad stored in
 * GameControl.
 */
using UnityEngine;

public class TimeManager : MonoBehaviour {
    public static System.TimeSpan difference;
    
    public static System.DateTime getDateTime() {
        return System.DateTime.Now;
    }

    public static bool compare(System.DateTime date1, System.DateTime date2, int hoursInterval) {
        difference = date1.Subtract(date2);

        return difference > System.TimeSpan.FromHours(hoursInterval);
    }

    public static System.TimeSpan getDifference() {
        difference = getDateTime().Subtract(GameControl.control.lastMenuAd);
        return difference;
    }
}
