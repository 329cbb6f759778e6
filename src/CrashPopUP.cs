/*
 * Crash pop-up offering the player a rewarded video to continue or a way back to game over.
 * Watching a video passes RestartGame to IntegrationManager as a callback, which hides the pop-up
 * and crash image, makes the player's Rigidbody non-kinematic again and shows the vehicles button.
 */
using UnityEngine;
using UnityEngine.UI;

public class CrashPopUP : MonoBehaviour
{

	UIManager uiManager;

	public Text msg;
	AdsType video_Via;

	void IsVideoAdsAvailable()
	{
	}

	public void WatchVideoToContinue()
	{

		// Both ad branches make the same rewarded-video request; any other value only shows a
		// message.
		if (video_Via == AdsType.heyzap)
			IncentivizedHeyApp ();
		else if (video_Via == AdsType.unityAds)
						showUnityAdRewarded ();
				else
			MsgChange ("Video Not Available");
	}
	

	public void MsgChange(string val){

		msg.text = val;
		print ("Msg Change");
	}

	

	public void BackBtn(){

		uiManager = FindObjectOfType(typeof(UIManager)) as UIManager;

		uiManager.GameOver ();
		this.gameObject.SetActive (false);


	}

	void RestartGame(){

		uiManager = FindObjectOfType(typeof(UIManager)) as UIManager;
		this.gameObject.SetActive (false);
		uiManager.crashedImg.SetActive (false);
		(FindObjectOfType(typeof(PlayerController)) as PlayerController).gameObject.GetComponent<Rigidbody>().isKinematic=false;
		uiManager.vehiclesBtn.SetActive (true);
	}

	public void IncentivizedHeyApp(){
		IntegrationManager.Instance.ShowRewardedVideo(RestartGame);
	}

	public void showUnityAdRewarded(){
		IntegrationManager.Instance.ShowRewardedVideo(RestartGame);
	}

	enum AdsType
	{
		heyzap,unityAds,nul
	}

}
