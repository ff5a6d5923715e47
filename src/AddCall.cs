/*
 * Shows a Unity Ads video, but only when the service reports one ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AddCall : MonoBehaviour
{
	public void ShowunityVideo()
	{
		if (Advertisement.isReady())
		{
			Advertisement.Show();
		}
	}
}
