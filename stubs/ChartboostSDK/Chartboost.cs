// Stand-in for the Chartboost ad service: no ad is fetched or shown; it prints the location asked.
namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation HomeScreen = new CBLocation("Home Screen");
		public static readonly CBLocation GameOver = new CBLocation("Game Over");

		readonly string name;
		CBLocation(string name) { this.name = name; }
		public override string ToString() { return name; }
	}

	public static class Chartboost
	{
		public static void showInterstitial(CBLocation location)
		{
			UnityEngine.Debug.Log("No ad shown (interstitial at " + location + ")");
		}
	}
}
