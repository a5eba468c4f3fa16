/*
 * Initializes Unity Ads in Awake with a game id for Android or iOS, leaving other platforms
 * uninitialized. It shows an ad on request only when one is ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;
public class UnityAdsCoordinater : MonoBehaviour
{
	void Awake()
	{
		switch(Application.platform)
		{
		case RuntimePlatform.Android:
			Advertisement.Initialize("YOUR_ANDROID_GAME_ID");
			break;
		case RuntimePlatform.IPhonePlayer:
			Advertisement.Initialize("YOUR_IOS_GAME_ID");
			break;
		}
	}
	
	//広告を出す
	public void PlayAds()
	{
		if (Advertisement.IsReady ()) 
		{
			Advertisement.Show ();
		}
	}
}
