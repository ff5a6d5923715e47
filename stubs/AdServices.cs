// Plain stand-ins for the ad services the main menu calls (StartApp, the ad network's more-apps
// link, Unity Ads): they show nothing and record each ad asked for.
using UnityEngine;

public class StartAppShowScript : MonoBehaviour
{
	public int interstitialsShown;

	public void ShowStartAppInterstitial()
	{
		interstitialsShown++;
	}
}

public static class AdNetwork
{
	public static string moreAppsLink()
	{
		return "market://search?q=pub:placeholder";
	}
}

namespace UnityEngine.Advertisements
{
	public class ShowOptions
	{
	}

	public static class Advertisement
	{
		public static int shown;

		public static bool isReady(string zoneId = null)
		{
			return true;
		}

		public static void Show(string zoneId = null, ShowOptions options = null)
		{
			shown++;
		}
	}
}
