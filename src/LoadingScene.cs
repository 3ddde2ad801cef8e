/*
 * Plays music unless the stored setting says otherwise, shows an interstitial ad at 1.5 s, then
 * loads the level held in StoreManager.levelSelected at 3 s.
 */
using UnityEngine;

public class LoadingScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// An unset key returns an empty string, which counts as music on.
		if (PlayerPrefs.GetString ("MusicStatus") == System.String.Empty || PlayerPrefs.GetString ("MusicStatus") == "ON") {
			GetComponent<AudioSource>().enabled=true;
		}
		Invoke("showAd",1.5f);
		Invoke ("LoadGame",3f);
	}

	private void showAd()
	{
		AdsManager.Instance.ShowInterstitail ();
	}
	void LoadGame()
	{
				Application.LoadLevel (StoreManager.levelSelected);
	}
}
