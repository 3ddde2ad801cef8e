/*
 * Drives the menu and gameplay UI: it switches panels, pauses and resumes play through
 * Time.timeScale and AudioListener.volume, loads scenes and tells AdsManager to show or hide ads
 * as panels change. Start sets up the panels according to whether the loaded scene's name equals
 * MainSceneName. LateUpdate routes the Escape key through the same panel states the buttons use.
 * Sound and music on/off are persisted in PlayerPrefs under SoundStatus and MusicStatus, and a
 * missing key counts as ON. The public parameterless methods can be wired to UI button events.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using UnityEngine.UI;

public class UIController : MonoBehaviour {
	/// <summary>
	/// Static, so it survives the scene load in LoadNextLevelButton, which sets it to true; this
	/// class never clears it.
	/// </summary>
	public static bool fromNextButton=false;



	public GameObject MainMenuPanel;
	public GameObject QuitPanel;
	public GameObject SettingPanel;
	public GameObject PausePanel;
	public GameObject GamePlayPanel;
	public GameObject LevelFailedPanel;
	public GameObject LevelCompletedPanel;
	public string MainSceneName;
	/// <summary>
	/// Plays the click sound; its enabled state follows SoundStatus.
	/// </summary>
	AudioSource audio;
	public AudioClip ButtonClickSound;

	public GameObject SoundOnImage;
	public GameObject SoundOffImage;
	public GameObject MusicOnImage;
	public GameObject MusicOffImage;
	public GameObject SoundButton;
	public   GameObject MusicButton;
	public GameObject splashPanel;


	/// <summary>
	/// Found by name in Start; its AudioSource is the music player switched by MusicStatus.
	/// </summary>
	GameObject MusicController;


 	GameObject StoreManager;
	

	// Use this for initialization
	void Start () {
        // Keeps the screen from dimming while the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Time.timeScale is global and persists across scene loads, so a scene left paused would
		// otherwise start frozen.
		Time.timeScale = 1.0f;

		// An active object named MusicController must exist, because the music branches below use
		// the result without a null check.
		MusicController=GameObject.Find("MusicController");
		audio = GetComponent<AudioSource> ();

		// Main menu scene: restore the sound and music toggles, show only the main menu panel,
		// show the banner and hide the large native ad.
		if (Application.loadedLevelName == MainSceneName) {
			
			// GetString returns an empty string for a missing key, so a first launch counts as ON.
			// Any stored value other than empty, ON or OFF leaves the images and source as the
			// scene set them.
			if (PlayerPrefs.GetString("SoundStatus")==string.Empty || PlayerPrefs.GetString("SoundStatus")=="ON") {
				
				SoundOnImage.SetActive(true);
				SoundOffImage.SetActive(false);
				audio.enabled=true;
				
			} else if (PlayerPrefs.GetString("SoundStatus")=="OFF") {
				
				SoundOnImage.SetActive(false);
				SoundOffImage.SetActive(true);
				audio.enabled=false;
				
			}
			
			
			
			// Same rule as SoundStatus, applied to the MusicController's AudioSource.
			if (PlayerPrefs.GetString("MusicStatus")==string.Empty || PlayerPrefs.GetString("MusicStatus")=="ON") {
				
				MusicOnImage.SetActive(true);
				MusicOffImage.SetActive(false);
				MusicController.GetComponent<AudioSource>().enabled=true;
				
			} else if(PlayerPrefs.GetString("MusicStatus")=="OFF") {
				
				MusicController.GetComponent<AudioSource>().enabled=false;
				MusicOnImage.SetActive(false);
				MusicOffImage.SetActive(true);
				
			}

            // Each panel is optional here; unassigned fields are skipped.
            if (MainMenuPanel != null)
            {
                MainMenuPanel.SetActive(true);

            }
            if (QuitPanel != null)
            {

                QuitPanel.SetActive(false);

            }
            if (SettingPanel != null)
            {

                SettingPanel.SetActive(false);

            }
			AdsManager.Instance.showBanner();
			AdsManager.Instance.hideLargeNativeAd();
		}
        // Gameplay scenes: the stored status only switches sources on, so an OFF value leaves them
        // as authored. Pause and end-of-level panels start hidden.
        if (Application.loadedLevelName != MainSceneName)
        {
         
			if (PlayerPrefs.GetString("SoundStatus")==string.Empty || PlayerPrefs.GetString("SoundStatus")=="ON") {
				
				audio.enabled=true;
				
			} 
			
			if(PlayerPrefs.GetString("MusicStatus")==string.Empty || PlayerPrefs.GetString("MusicStatus")=="ON") {
				
				MusicController.GetComponent<AudioSource>().enabled=true;
				
			} 

            if (PausePanel != null)
            {
                PausePanel.SetActive(false);

            }
            if (LevelFailedPanel != null)
            {
                LevelFailedPanel.SetActive(false);

            }
            if (LevelCompletedPanel != null)
            {
                LevelCompletedPanel.SetActive(false);

            }


        }

    }

    /// <summary>
    /// LateUpdate keeps running while Time.timeScale is 0, which is what lets Escape resume a
    /// paused game.
    /// </summary>
    void LateUpdate()
    {


        // GetKeyDown is true only in the frame the key goes down, so one press takes at most one
        // branch.
        if (Input.GetKeyDown(KeyCode.Escape))
        {


            {
                // Main menu: Escape opens the quit panel when nothing is open, closes it when it
                // is open, and closes settings when settings is open. The branches are tested in
                // order, and QuitPanel must be assigned.
                if (Application.loadedLevelName == MainSceneName)
                {
                   
                    if (SettingPanel != null && !SettingPanel.activeInHierarchy && !QuitPanel.activeInHierarchy)
                    {


                        QuitPanel.SetActive(true);
                        MainMenuPanel.SetActive(false);
						AdsManager.Instance.QuitAD();

                    }
                    else if (SettingPanel == null && !QuitPanel.activeInHierarchy)
                    {


                        QuitPanel.SetActive(true);
                        MainMenuPanel.SetActive(false);
						AdsManager.Instance.QuitAD();

                    }
                    else if (SettingPanel == null && QuitPanel.activeInHierarchy)
                    {

                        QuitPanel.SetActive(false);
                        MainMenuPanel.SetActive(true);
						AdsManager.Instance.showBanner();
						AdsManager.Instance.hideLargeNativeAd();
                    }
                    else if (SettingPanel != null && SettingPanel.activeInHierarchy)
                    {

                        SettingPanel.SetActive(false);
                        MainMenuPanel.SetActive(true);
						AdsManager.Instance.hideLargeNativeAd();
                    }

                    else if (SettingPanel != null && !SettingPanel.activeInHierarchy && QuitPanel.activeInHierarchy)
                    {

                        QuitPanel.SetActive(false);
                        MainMenuPanel.SetActive(true);
						AdsManager.Instance.showBanner();
						AdsManager.Instance.hideLargeNativeAd();
                    }
                }
                // Gameplay: Escape pauses only when no pause, failed or completed panel is showing
                // and resumes when the pause panel is showing. While a failed or completed panel
                // is up, it does nothing.
                if (Application.loadedLevelName != MainSceneName)
                {
                    
                    if (LevelFailedPanel != null && LevelCompletedPanel != null && PausePanel != null && !LevelFailedPanel.activeInHierarchy && !LevelCompletedPanel.activeInHierarchy && !PausePanel.activeInHierarchy)
                    {
                        // Time scale 0 stops time-scaled motion and physics, and listener volume 0
                        // mutes every source; the resume branch restores both.
                        Time.timeScale = 0;
                        GamePlayPanel.SetActive(false);
                        PausePanel.SetActive(true);
                        print("aya hon g");
                        AudioListener.volume = 0;
						AdsManager.Instance.PauseAD();

                    }

                    else if (LevelFailedPanel != null && LevelCompletedPanel == null && PausePanel != null && !LevelFailedPanel.activeInHierarchy && !PausePanel.activeInHierarchy)
                    {
                        Time.timeScale = 0;
                        GamePlayPanel.SetActive(false);
                        PausePanel.SetActive(true);
                        print("aya hon g2");
                        AudioListener.volume = 0;
						AdsManager.Instance.PauseAD();

                    }
                    else if (PausePanel != null && PausePanel.activeInHierarchy)
                    {
                        Time.timeScale = 1;
                        GamePlayPanel.SetActive(true);
                        PausePanel.SetActive(false);
                        AudioListener.volume = 1;
						AdsManager.Instance.hideBanner();
						AdsManager.Instance.hideLargeNativeAd();

                    }
                }
            }
        }
     
    }

	/// <summary>
	/// Loads build index 2, the same scene LoadGameLevel and LoadNextLevelButton load.
	/// </summary>
	public void StoreButton()
	{

		PlayButtonClick ();
		Application.LoadLevel (2);

	}
	/// <summary>
	/// Shows SettingPanel in place of the main menu, the same switch SettingButton makes.
	/// </summary>
	public void MissionSelectionButton()
	{
		PlayButtonClick ();
		MainMenuPanel.SetActive(false);
		SettingPanel.SetActive(true);
		AdsManager.Instance.showBanner();
		AdsManager.Instance.showNativeAds("large");
	}

    /// <summary>
    /// Application.Quit has no effect in the editor.
    /// </summary>
    public void YesButton()
    {
		PlayButtonClick ();
        Application.Quit();
    }
    public void NoButton()
    {
		PlayButtonClick ();
		
			QuitPanel.SetActive(false);
			MainMenuPanel.SetActive(true);
			AdsManager.Instance.showBanner();
			AdsManager.Instance.hideLargeNativeAd();
        

    }
	/// <summary>
	/// Freezes play and mutes audio before showing the failure panel. RestartButton, HomeButton and
	/// LoadNextLevelButton each restore the time scale and volume before loading a scene.
	/// </summary>
	public void Levelfailed()
	{
		
		
		Time.timeScale=0;
		AudioListener.volume=0;
		GamePlayPanel.SetActive(false);
		LevelFailedPanel.SetActive(true);
		AdsManager.Instance.LevelFailAd();

	}
	/// <summary>
	/// Same freeze-and-mute sequence as Levelfailed, ending on the completed panel and its ad call.
	/// </summary>
	public void LevelCleared()
	{		
		Time.timeScale=0;
		GamePlayPanel.SetActive(false);
        LevelCompletedPanel.SetActive(true);
		AudioListener.volume=0;
		AdsManager.Instance.LevelCompleteAD();

	
	}
	public void LoadGameLevel()
	{

        PlayButtonClick();
        Application.LoadLevel(2);
     
	
	}
    /// <summary>
    /// Time scale and listener volume are global and outlive the scene load, so they are reset
    /// before the current build index reloads.
    /// </summary>
    public void RestartButton()
    {
		PlayButtonClick ();
        AudioListener.volume = 1;
		Time.timeScale=1;
        Application.LoadLevel(Application.loadedLevel);

    }
    public void ResumeButton()
    {
		PlayButtonClick ();
		Time.timeScale=1;
		PausePanel.SetActive(false);
		GamePlayPanel.SetActive(true);
		AudioListener.volume=1;
		AdsManager.Instance.hideBanner();
		AdsManager.Instance.hideLargeNativeAd();
    }
    /// <summary>
    /// Loads by name, so MainSceneName must match a scene in the build.
    /// </summary>
    public void HomeButton()
    {
		PlayButtonClick ();
		AudioListener.volume=1;
        Time.timeScale=1;
        Application.LoadLevel(MainSceneName);

    }
	/// <summary>
	/// Sets the static flag before loading index 2, so the value is already in place when that
	/// scene starts.
	/// </summary>
	public void LoadNextLevelButton()
	{

        PlayButtonClick();
        Time.timeScale = 1;
        AudioListener.volume=1;

		fromNextButton=true;

        Application.LoadLevel(2);

	
	}
	/// <summary>
	/// Same pause steps as the Escape branch in LateUpdate, plus a click sound.
	/// </summary>
	public void PauseButton()
	{
		PlayButtonClick ();
		Time.timeScale=0;
		GamePlayPanel.SetActive(false);
		PausePanel.SetActive(true);
		AudioListener.volume=0;
		AdsManager.Instance.PauseAD();
		
	
	}
	/// <summary>
	/// Plays on this object's AudioSource, so the click is not heard while that source is disabled
	/// by SoundStatus OFF.
	/// </summary>
	private void PlayButtonClick()
	{
		
		audio.PlayOneShot (ButtonClickSound);
		
		
	}


	/// <summary>
	/// Toggles SoundStatus. For example, on a fresh install the key is missing and GetString
	/// returns an empty string, so the first press treats sound as ON, writes OFF and disables the
	/// source before the click plays.
	/// </summary>
	public void SoundControlerButton()
	{
		
		if(PlayerPrefs.GetString("SoundStatus")==string.Empty || PlayerPrefs.GetString("SoundStatus")=="ON")
		{
			
			SoundOnImage.SetActive(false);
			SoundOffImage.SetActive(true);
			
			PlayerPrefs.SetString ("SoundStatus", "OFF");
			
			audio.enabled=false;
			
			PlayButtonClick();
		}
		else if(PlayerPrefs.GetString("SoundStatus")=="OFF")
		
		{
			
			SoundOnImage.SetActive(true);
			SoundOffImage.SetActive(false);
			
			
			PlayerPrefs.SetString("SoundStatus","ON");
			audio.enabled=true;
			
			PlayButtonClick();
			
		}
		
		
	}
	
	
	/// <summary>
	/// Same toggle as SoundControlerButton, applied to MusicStatus and the MusicController's
	/// source. The click still goes through the sound source.
	/// </summary>
	public void MusicControlerButton()
	{
		
		
		if(PlayerPrefs.GetString("MusicStatus")==string.Empty || PlayerPrefs.GetString("MusicStatus")=="ON")

		{
			
			MusicOffImage.SetActive(true);
			MusicOnImage.SetActive(false);
			PlayerPrefs.SetString("MusicStatus","OFF");
			MusicController.GetComponent<AudioSource>().enabled=false;
			PlayButtonClick();
		}
		else if(PlayerPrefs.GetString("MusicStatus")=="OFF")
		
		{
			
			MusicOffImage.SetActive(false);
			MusicOnImage.SetActive(true);
			
			PlayerPrefs.SetString ("MusicStatus", "ON");
			
			MusicController.GetComponent<AudioSource>().enabled=true;
			
			PlayButtonClick();
			
		}
		
	}


	/// <summary>
	/// Sets the shared static flag; NosBoostButtonUp clears it, so it stays true between the two
	/// calls.
	/// </summary>
	public void NosBosstButtonDown()
	{
		PlayerCarExtraEffects.NosStat = true;
	}


	public void NosBoostButtonUp()
	{
		PlayerCarExtraEffects.NosStat = false;
	}


	/// <summary>
	/// Steps one quality level down and logs the resulting level index.
	/// </summary>
	public void Decrease()
	{
		QualitySettings.DecreaseLevel();
		print(QualitySettings.GetQualityLevel());
	}


	/// <summary>
	/// Mirror of Decrease, one quality level up.
	/// </summary>
	public void Increase()
    {

		QualitySettings.IncreaseLevel();
		print(QualitySettings.GetQualityLevel());

	}

	/// <summary>
	/// Passes a fixed title and store page address to SocialNetworks.ShareURL.
	/// </summary>
	public void ShareButton()
	{
		PlayButtonClick();
		SocialNetworks.ShareURL("Monster Truck Desert Death Race", "https://play.google.com/store/apps/details?id=com.monster.truck.desert.death.racing");
	}

	/// <summary>
	/// Swaps the main menu for settings and shows the banner plus the large native ad. CloseButton
	/// switches the panels back and hides the native ad.
	/// </summary>
	public void SettingButton()
	{
		PlayButtonClick();
		SettingPanel.SetActive(true);
		MainMenuPanel.SetActive(false);

		AdsManager.Instance.showBanner();
		AdsManager.Instance.showNativeAds("large");
	}
	/// <summary>
	/// Opens a fixed store page through Application.OpenURL.
	/// </summary>
	public void MoreButton()
	{
		PlayButtonClick();
		Application.OpenURL ("https://play.google.com/store/apps/dev?id=0000000000000000000");

	}

	/// <summary>
	/// Leaves the banner as it is and hides only the large native ad.
	/// </summary>
	public void CloseButton()
	{
		PlayButtonClick();
		SettingPanel.SetActive(false);
		MainMenuPanel.SetActive(true);
		AdsManager.Instance.hideLargeNativeAd();
	}

}
