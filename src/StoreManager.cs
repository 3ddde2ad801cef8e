/*
 * Runs a menu scene with three steps: the player browses a carousel of cars, buys cars with saved
 * cash, then picks a game mode and a level before scene 9 loads. Saved state lives in PlayerPrefs:
 * cash, per-item "Sold" flags, cleared-level counts for each mode, and sound and music switches.
 * Run state lives in the static fields currentItem, gameMode and levelSelected, which keep their
 * values across a scene load. PlayButton swaps the cars for the mode panel, a mode button sets
 * gameMode and preselects a level, nextButton opens the level panel, and a level button decides
 * whether the race button or the lock shows. BackButton, OkButton and Escape step back through
 * these panels in reverse.
 */
using UnityEngine;
using UnityEngine.UI;
using Holoville.HOTween;

public class StoreManager : MonoBehaviour {
/// <summary>
/// forSaleItems, itemsPrice and ActiveItemIndicator (when non-empty) are parallel arrays indexed by
/// currentItem, so each needs at least as many entries as forSaleItems.
/// </summary>
public GameObject[] forSaleItems;
public int[] itemsPrice;

public Image[] ActiveItemIndicator;
public GameObject buyButton;
public GameObject playButton;
public GameObject LessCashUIPanel;
public Text price;
public Text totalEarnedCash;
/// <summary>
/// Static, so the browsed car survives a scene reload. Start resets it to 0 unless
/// UIController.fromNextButton is set.
/// </summary>
public static int currentItem = 0;
private int totalItems;

public GameObject CarsParent;
public GameObject LevelSelectionPanel;
public GameObject MusicController;
private AudioSource audio;
public AudioClip LevelSelectSound;
public Button[] LevelButtons;

public GameObject PriceImage;
public GameObject mainPanel;

public GameObject modeSelectionPanel;
/// <summary>
/// Holds "freeMode", "carrier", "timeChallange" or null. In the Level2 to Level5 buttons, any value
/// other than "carrier", null included, checks the timer count.
/// </summary>
public static string gameMode;
/// <summary>
/// Level name in the form "Level3". It defaults to Level1 on each Start and changes only through
/// the mode buttons, the Level1 to Level5 buttons and nextButton.
/// </summary>
public static string levelSelected;

public GameObject MLoadText;
public GameObject LLoadText;

/// <summary>
/// Target positions for the two glow highlights, filled in Start. inipositin is where the mode glow
/// goes when the mode panel closes.
/// </summary>
private Vector3 freeBtn;
private Vector3 carrierbtn;
private Vector3 timerbtn;
private Vector3 inipositin;
private Vector3 lvlBtn1;
private Vector3 lvlBtn2;
private Vector3 lvlBtn3;
private Vector3 lvlBtn4;
private Vector3 lvlBtn5;
private Vector3 lvlBtn6;
private Vector3 lvlBtn7;
public GameObject modeGlow;
public GameObject levelGlow;
public GameObject lockButton;
public GameObject raceButton;
    
    
	// Use this for initialization
	void Start ()
    {
        print("Store:" + PlayerPrefs.GetInt("MaxClearedLevelNo"));
        // Set before the return check, so when returning, the switch below only overrides it for
        // saved counts 3 to 7.
        levelSelected = "Level1";

        // A fresh entry clears the browsed car and the mode, while a return keeps both.
        if (!UIController.fromNextButton)
        {
            currentItem = 0;
            gameMode = null;
        }
        // These are canvas-local positions of the mode and level buttons that the glow highlights
        // move onto.
        inipositin = new Vector3(-810, -65, -18);
        freeBtn = new Vector3(-400, -15, 0);
        carrierbtn = new Vector3(0, -15, 0);
        timerbtn = new Vector3(400, -15, 0);
        lvlBtn1 = new Vector3(-500, 0, 0);
        lvlBtn2 = new Vector3(-250, 0, 0);
        lvlBtn3 = new Vector3(0, 0, 0);
        lvlBtn4 = new Vector3(250, 0, 0);
        lvlBtn5 = new Vector3(500, 0, 0);
        lvlBtn6 = new Vector3(750, 0, 0);
        lvlBtn7 = new Vector3(1000, 0, 0);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        audio = GetComponent<AudioSource>();
        // An unset key reads back as an empty string, so sound and music both start on for a new
        // install.
        if (PlayerPrefs.GetString("SoundStatus") == string.Empty || PlayerPrefs.GetString("SoundStatus") == "ON")
            GetComponent<AudioSource>().enabled = true;

        if (PlayerPrefs.GetString("MusicStatus") == string.Empty || PlayerPrefs.GetString("MusicStatus") == "ON")
            MusicController.GetComponent<AudioSource>().enabled = true;
        if (ActiveItemIndicator.Length > 0)
            ActiveItemIndicator[currentItem].color = Color.cyan;
        totalEarnedCash.text = PlayerPrefs.GetInt("UserEarnedCash") + string.Empty;
        totalItems = forSaleItems.Length;
        // Shows the current car. Item 0 is marked sold just below on every Start, so the first car
        // is always owned and Buy starts hidden.
        forSaleItems[currentItem].SetActive(true);
        buyButton.SetActive(false);
        playButton.SetActive(true);
        PlayerPrefs.SetString("items_" + 0, "Sold");
        

        // On a return, the car and mode screens are skipped and the level panel reopens for the
        // previous gameMode. The flag is cleared, so the next entry counts as fresh. Example:
        // carrier with MaxClearedLevelNo 5 selects Level4 and moves the glow onto its button.
        if (UIController.fromNextButton == true)
        {
            print(gameMode);
            UIController.fromNextButton = false;
            CarsParent.SetActive(false);
            LevelSelectionPanel.SetActive(true);
            switch (gameMode)
            {
                case "timeChallange":
                    // Counts 0 to 2 and above 7 match no case, so Level1 stays selected and the
                    // glow is not moved here. For freeMode or a null mode, neither branch of the
                    // outer switch runs.
                    switch (PlayerPrefs.GetInt("MaxClearedLevelNoTimer"))
                     {
                    
                         case 3:
                             levelSelected = "Level2";
                             levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn2;
                         break;
                        case 4:
                            levelSelected = "Level3";
                            levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn3;
                         break;
                        case 5:
                            levelSelected = "Level4";
                            levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn4;
                         break;
                        case 6:
                        case 7:
                            levelSelected = "Level5";
                            levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn5;
                         break;
                
                     }
                break;
                #region carrier
                case "carrier":
                     switch (PlayerPrefs.GetInt("MaxClearedLevelNo"))
                     {
                         case 3:
                             levelSelected = "Level2";
                             levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn2;
                             break;
                         case 4:
                             levelSelected = "Level3";
                             levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn3;
                             break;
                         case 5:
                             levelSelected = "Level4";
                             levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn4;
                             break;
                         case 6:
                        case 7:
                             levelSelected = "Level5";
                             levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn5;
                             break;
                
                     }
                    break;
                #endregion
                
            }
        }
        // Shows the banner and hides the large native ad on each Start of this scene.
        AdsManager.Instance.showBanner();
        AdsManager.Instance.hideLargeNativeAd();
        
	}
    void LateUpdate()
            {
        // Escape undoes one step, checking the open panels in order: level panel back to mode
        // panel, mode panel back to the cars, the low-cash panel back to the main panel. With none
        // of those open, scene index 1 loads.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            audio.Play();
            if (LevelSelectionPanel.activeInHierarchy)
            {
                LevelSelectionPanel.SetActive(false);
                modeSelectionPanel.SetActive(true);
            }
            else if (modeSelectionPanel.activeInHierarchy)
            {
                CarsParent.SetActive(true);
                modeSelectionPanel.SetActive(false);

                // Moves the mode glow back to its rest spot, as BackButton does.
                modeGlow.GetComponent<RectTransform>().localPosition = inipositin;
            }
            else if (LessCashUIPanel.activeInHierarchy)
            {
                LessCashUIPanel.SetActive(false);
                mainPanel.SetActive(true);
            }
            else
            {
                
                Application.LoadLevel(1);
            }
        }
            }
	/// <summary>
	/// Moves forward one car and wraps at the end. Example with 3 items: currentItem 2 becomes 0,
	/// item 0 is shown, and item 2, the previous one, is hidden. The indicator dots follow the same
	/// indices.
	/// </summary>
	public void NextButton()
    {
        audio.Play();
        if (currentItem == totalItems - 1)
            currentItem = 0;
        else
            currentItem = currentItem + 1;
        forSaleItems[currentItem].SetActive(true);
        if (currentItem > 0)
            forSaleItems[currentItem - 1].SetActive(false);
        else
            forSaleItems[totalItems - 1].SetActive(false);
        // An unsold car shows its price and Buy. An owned car hides the price image by setting its
        // alpha to 0 and shows Play.
        if (PlayerPrefs.GetString("items_" + currentItem) != "Sold")
        {
            PriceImage.GetComponent<CanvasGroup>().alpha = 1;
            price.text = itemsPrice[currentItem] + string.Empty;
            buyButton.SetActive(true);
            playButton.SetActive(false);
        }
        else
        {
            PriceImage.GetComponent<CanvasGroup>().alpha = 0;
            price.text = string.Empty;
                    buyButton.SetActive(false);
            playButton.SetActive(true);
        }
        // Only the new index and the one just left are recoloured, which keeps exactly one dot
        // cyan when stepping one at a time.
        if (ActiveItemIndicator.Length > 0)
        {
            ActiveItemIndicator[currentItem].color = Color.cyan;
            if (currentItem > 0)
                ActiveItemIndicator[currentItem - 1].color = Color.white;
            else
                ActiveItemIndicator[totalItems - 1].color = Color.white;

        }
    }
	
	/// <summary>
	/// Mirror of NextButton: from 0 it wraps to totalItems - 1 and hides item 0, and otherwise it
	/// hides the car at currentItem + 1.
	/// </summary>
	public void PreviousButton()
    {
        audio.Play();
        if (currentItem == 0)
            currentItem = totalItems - 1;
        else
            currentItem = currentItem - 1;
        forSaleItems[currentItem].SetActive(true);
	 if (currentItem == totalItems - 1)
            forSaleItems[0].SetActive(false);
        else
            forSaleItems[currentItem + 1].SetActive(false);
        // Same sold check as NextButton, using the key "items_" plus the index.
        if (PlayerPrefs.GetString("items_" + currentItem) != "Sold")
        {
            PriceImage.GetComponent<CanvasGroup>().alpha = 1;
            if(currentItem>-1)
                   price.text = itemsPrice[currentItem] + string.Empty;
            else
                price.text = itemsPrice[totalItems - 1] + string.Empty;
            buyButton.SetActive(true);
            playButton.SetActive(false);
        }
        else
        {
                    PriceImage.GetComponent<CanvasGroup>().alpha =0;
                    price.text = string.Empty;
                    buyButton.SetActive(false);
            playButton.SetActive(true);
        }
        // Clears the dot of the car just left, which is index 0 after a wrap and currentItem + 1
        // otherwise.
        if (ActiveItemIndicator.Length > 0)
        {
            ActiveItemIndicator[currentItem].color = Color.cyan;
            if (currentItem == totalItems - 1)
                ActiveItemIndicator[0].color = Color.white;
            else
            {
                ActiveItemIndicator[currentItem + 1].color = Color.white;
            }
                
       
        }
        print(currentItem);
	}
    /// <summary>
    /// Buys the current car only when the saved cash covers its price. Example: cash 500 and price
    /// 300 saves 200, marks the item sold and switches the UI to Play.
    /// </summary>
    public void BuyButton()
    {
        audio.Play();
        // When cash is short, the low-cash panel replaces the main panel. OkButton or Escape
        // reverses this.
        if (PlayerPrefs.GetInt("UserEarnedCash") >= itemsPrice[currentItem])
        {
            
            price.text = string.Empty;
            PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") - itemsPrice[currentItem]);
            // The sold flag persists, so later browsing and restarts treat this car as owned.
            PlayerPrefs.SetString("items_" + currentItem, "Sold");
            totalEarnedCash.text = PlayerPrefs.GetInt("UserEarnedCash") + string.Empty;
            buyButton.SetActive(false);
            playButton.SetActive(true);
     
            PriceImage.GetComponent<CanvasGroup>().alpha = 0;
        }
        else
        {
            LessCashUIPanel.SetActive(true);
            mainPanel.SetActive(false);
        }
    }
    /// <summary>
    /// Closes whichever of the low-cash panel or the level panel is open, checked in that order. If
    /// neither is open, it only plays the click.
    /// </summary>
    public void OkButton()
    {
        audio.Play();
        if (LessCashUIPanel.activeInHierarchy)
        {
            LessCashUIPanel.SetActive(false);
            mainPanel.SetActive(true);
        }
        else if (LevelSelectionPanel.activeInHierarchy)
        {
            LevelSelectionPanel.SetActive(false);
            modeSelectionPanel.SetActive(true);
        }
    }



    /// <summary>
    /// Hides the cars and opens mode selection. It does not check ownership itself and relies on
    /// Play being shown only for owned cars.
    /// </summary>
    public void PlayButton()
    {
        audio.Play();
        CarsParent.SetActive(false);
        modeSelectionPanel.SetActive(true);
        
    }
    /// <summary>
    /// From the mode panel it goes back to the cars and resets the mode glow. From anywhere else it
    /// loads scene index 1.
    /// </summary>
    public void BackButton()
    {
        audio.Play();
        if (modeSelectionPanel.activeInHierarchy)
        {
            modeGlow.GetComponent<RectTransform>().localPosition = inipositin;

            modeSelectionPanel.SetActive(false);
            CarsParent.SetActive(true);
        }
        else
            Application.LoadLevel(1);
    }
    
    /// <summary>
    /// Level1 is never locked, so the race button always shows here. It also hides any "coming
    /// soon" text left by Level6 or Level7.
    /// </summary>
    public void Level1Button()
    {
        LLoadText.SetActive(false);
        audio.Play();
        levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn1;
        raceButton.SetActive(true);
        lockButton.SetActive(false);
        levelSelected = "Level1";

    }
    /// <summary>
    /// Level N unlocks once the cleared count for the current mode reaches N + 1, so Level2 needs
    /// 3. Carrier mode reads MaxClearedLevelNo and every other mode reads MaxClearedLevelNoTimer.
    /// levelSelected is set even when the level is locked, but the race button stays hidden.
    /// </summary>
    public void Level2Button()
    {
        LLoadText.SetActive(false);
        levelSelected = "Level2";
        audio.Play();
        levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn2;
        if (gameMode == "carrier")
        {
            if (PlayerPrefs.GetInt("MaxClearedLevelNo") >=3)
            {
                raceButton.SetActive(true);
                lockButton.SetActive(false);
                print("here");
        }
            else
            {
                raceButton.SetActive(false);
                lockButton.SetActive(true);
            }
        }
        else
        {
            if (PlayerPrefs.GetInt("MaxClearedLevelNoTimer") >= 3)
            {
                raceButton.SetActive(true);
                lockButton.SetActive(false);

            }
            else
            {
                raceButton.SetActive(false);
                lockButton.SetActive(true);
            }
        }
  }
    /// <summary>
    /// Same rule with a threshold of 4. Example: a count of 4 unlocks Level3 while Level4 stays
    /// locked.
    /// </summary>
    public void Level3Button()
    {
        LLoadText.SetActive(false);
        levelSelected = "Level3";
        audio.Play();
        levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn3;
        if (gameMode == "carrier")
        {
            if (PlayerPrefs.GetInt("MaxClearedLevelNo") >= 4)
            {
                raceButton.SetActive(true);
                lockButton.SetActive(false);
           }
            else
            {
                raceButton.SetActive(false);
                lockButton.SetActive(true);
            }
        }
        else
        {
            if (PlayerPrefs.GetInt("MaxClearedLevelNoTimer") >= 4)
            {
                raceButton.SetActive(true);
                lockButton.SetActive(false);

            }
            else
            {
                raceButton.SetActive(false);
                lockButton.SetActive(true);
            }
        }
 }
    /// <summary>
    /// Same rule with a threshold of 5.
    /// </summary>
    public void Level4Button()
    {
        LLoadText.SetActive(false);
        levelSelected = "Level4";
        audio.Play();
        levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn4;
        if (gameMode == "carrier")
        {
            if (PlayerPrefs.GetInt("MaxClearedLevelNo") >= 5)
            {
                raceButton.SetActive(true);
                lockButton.SetActive(false);
            }
            else
            {
                raceButton.SetActive(false);
                lockButton.SetActive(true);
            }
        }
        else
        {
            if (PlayerPrefs.GetInt("MaxClearedLevelNoTimer") >= 5)
            {
                raceButton.SetActive(true);
                lockButton.SetActive(false);
                
            }
            else
            {
                raceButton.SetActive(false);
                lockButton.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Same rule with a threshold of 6, so a saved 7 still opens nothing beyond Level5.
    /// </summary>
    public void Level5Button()
    {
        LLoadText.SetActive(false);
        levelSelected = "Level5";
        audio.Play();
        levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn5;
        if (gameMode == "carrier")
        {
            if (PlayerPrefs.GetInt("MaxClearedLevelNo") >= 6)
            {
                raceButton.SetActive(true);
                lockButton.SetActive(false);
            }
            else
            {
                raceButton.SetActive(false);
                lockButton.SetActive(true);
            }
        }
        else
        {
            if (PlayerPrefs.GetInt("MaxClearedLevelNoTimer") >= 6)
            {
                raceButton.SetActive(true);
                lockButton.SetActive(false);

            }
            else
            {
                raceButton.SetActive(false);
                lockButton.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Level6 and Level7 always show the lock and a message and leave levelSelected unchanged.
    /// Because raceButton is hidden, no race can start from these buttons.
    /// </summary>
    public void Level6Button()
    {
        audio.Play();
        levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn6;
        raceButton.SetActive(false);
        lockButton.SetActive(true);
        LLoadText.SetActive(true);
        LLoadText.GetComponent<Text>().text = "More Levels Are Coming Soon";
    }
    public void Level7Button()
    {
        audio.Play();
        levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn7;
        raceButton.SetActive(false);
        lockButton.SetActive(true);
        LLoadText.SetActive(true);
        LLoadText.GetComponent<Text>().text = "More Levels Are Coming Soon";
    }
    /// <summary>
    /// Selects the timer mode and preselects the level after the highest one cleared in that mode,
    /// the same mapping Start uses on a return.
    /// </summary>
    public void TimeChallangeButton()
    {
        audio.Play();
        gameMode = "timeChallange";
        modeGlow.GetComponent<RectTransform>().localPosition = timerbtn;

        // Saved values 1, 2 and above 7 select Level1, as Start does.
        switch (PlayerPrefs.GetInt("MaxClearedLevelNoTimer"))
        {
            case 0:
            default:
                levelSelected = "Level1";
                levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn1;
            break;
            case 3:
                levelSelected = "Level2";
                levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn2;
                break;
            case 4:
                levelSelected = "Level3";
                levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn3;
                break;
            case 5:
                levelSelected = "Level4";
                levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn4;
                break;
            case 6:
            case 7:
                levelSelected = "Level5";
                levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn5;
                break;
               
        }
    }
    /// <summary>
    /// Same preselection as TimeChallangeButton but driven by MaxClearedLevelNo. Example: a count
    /// of 6 or 7 selects Level5.
    /// </summary>
    public void CarrierModeButton()
    {
        audio.Play();
        gameMode = "carrier";
        modeGlow.GetComponent<RectTransform>().localPosition = carrierbtn;
        switch (PlayerPrefs.GetInt("MaxClearedLevelNo"))
        {
            case 0:
            default:
                levelSelected = "Level1";
                levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn1;
                break;
            case 3:
                levelSelected = "Level2";
                levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn2;
                break;
            case 4:
                levelSelected = "Level3";
                levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn3;
                break;
            case 5:
                levelSelected = "Level4";
                levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn4;
                break;
            case 6:
            case 7:
                levelSelected = "Level5";
                levelGlow.GetComponent<RectTransform>().localPosition = lvlBtn5;
                break;

        }
    }
    /// <summary>
    /// Free mode only sets the mode and moves its glow. It preselects no level, because nextButton
    /// starts it directly.
    /// </summary>
    public void FreeMode()
    {
        audio.Play();
        gameMode = "freeMode";
        modeGlow.GetComponent<RectTransform>().localPosition = freeBtn;
    }
    /// <summary>
    /// With no mode chosen (null), no case matches and only the click plays.
    /// </summary>
    public void nextButton()
    {
        audio.Play();
      
        switch (gameMode)
        {
            // Free mode skips the level panel. It starts scene 9 as carrier on Level6.
            case "freeMode":
                gameMode = "carrier";
                levelSelected = "Level6";
                Application.LoadLevel(9);
                break;
            // Carrier and timer both open the level panel with the level their mode button
            // preselected, and move the mode glow back to its rest spot.
            case "carrier":
                LevelSelectionPanel.SetActive(true);
                modeSelectionPanel.SetActive(false);
                modeGlow.GetComponent<RectTransform>().localPosition = inipositin;
                break;
            case "timeChallange":
                LevelSelectionPanel.SetActive(true);
                modeSelectionPanel.SetActive(false);
                modeGlow.GetComponent<RectTransform>().localPosition = inipositin;
                break;

        }
        
    }
    
    /// <summary>
    /// Loads the race scene. The chosen car, mode and level are left in the static fields
    /// currentItem, gameMode and levelSelected.
    /// </summary>
    public void RaceButton()
    {
        Application.LoadLevel(9);
    }
}
