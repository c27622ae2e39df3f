/*
 * Runs the weapon-selection menu and its settings panel. On Start it writes default PlayerPrefs
 * values when the "Gun" key reads 0, then sets each on/off button pair and the music mute from the
 * stored flags. The private gun string holds the current choice: NextButtonFnc and
 * PreviousButtonFnc step it along a fixed order, and Update redraws the weapon button, flag,
 * magazine and mode text from it on every frame. GunSelect saves the chosen number, runs the ad
 * calls and loads scene 1, while the settings handlers flip 0/1 flags and swap which button of
 * each pair is visible.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



public class GuiController : MonoBehaviour {
	public GameObject M1911Button;
	public GameObject ShotguButton;
	public GameObject Mp5Button;
	public GameObject  Ak47Button;
	public GameObject M4Button;
	public GameObject SniperButton;
	public GameObject MGButtton;
	public GameObject GreandButton;
	public GameObject TimeBombButton;
	/// <summary>
	/// Holds one of "M19", "Shotgun", "MP5", "Ak47", "M4", "Sniper", "MG", "Greande", "TimeBomb".
	/// The spellings must match the switch in Update and both stepping methods exactly. Any other
	/// value makes Update change nothing and leaves Next and Previous with no effect.
	/// </summary>
	private string gun;
	public Button NextButton;
	public Button PreviouButton;
	Animation buttonAnimation;
	public GameObject UkFlagImage;
	public GameObject UsFlagImage;
	public GameObject GermanyFlagImage;
	public GameObject SovitUnionFlagImage;
	public GameObject SettingPanl;
	public GameObject SoundOnButton;
	public GameObject SoundOffButton;
	public GameObject MusicOnButton;
	public GameObject MusicOffButton;
	public GameObject VibrationOnButton;
	public GameObject VibrationOffButton;
	public Text MagazineText;
	public Text ModeText;


	/// <summary>
	/// Found by tag in Awake and muted or unmuted by the music setting.
	/// </summary>
	AudioSource audioSource;
	public string MoreGames;
	public string RateUs;





	void Awake()
	{
		// Awake runs before Start, so the source is already set when Start reads the Music flag.
		// The scene needs an object tagged "AudioSource" that carries an AudioSource component;
		// otherwise this line throws.
		audioSource = GameObject.FindGameObjectWithTag("AudioSource").GetComponent<AudioSource>();
	}



	
	// Use this for initialization
	void Start () {

      AudioListener.volume = 1;

      // GetInt returns 0 for a missing key, so a first launch takes this branch. "Gun" is written
      // only by GunSelect, so these defaults are written again on every Start, resetting the
      // bullet counts, until a nonzero gun number has been saved.
      if(PlayerPrefs.GetInt("Gun") == 0)
        {
          GunSelection.vibration = true;
          PlayerPrefs.SetInt("Music", 1);
          PlayerPrefs.SetInt("Sound", 1);
          PlayerPrefs.SetInt("Vibration", 1);
          // Keys are used verbatim, including their irregular spellings. A renamed key is read as
          // missing and returns 0.
          PlayerPrefs.SetInt("M1911GunBullets", 50);
          PlayerPrefs.SetInt("M1911RemainBullets", 0);
          PlayerPrefs.SetInt("ShotGunBullets", 21);
          PlayerPrefs.SetInt("ShotGunRemainBullets", 0);
          PlayerPrefs.SetInt("MP5GunBullets", 90);
          PlayerPrefs.SetInt("MP5GunRemainBullets", 0);
          PlayerPrefs.SetInt("AK47GunBullets", 90);
          PlayerPrefs.SetInt("AK47GunRemainBullets", 0);
          PlayerPrefs.SetInt("M4GunBullets", 90);
          PlayerPrefs.SetInt("M4GunRemainBullets", 0);
          PlayerPrefs.SetInt("SniperGunBullets", 15);
          PlayerPrefs.SetInt("SniperGunRemainBullets", 0);
          PlayerPrefs.SetInt("MGRemainBullets", 0);
          PlayerPrefs.SetInt("MGtotalBullets", 500);
          PlayerPrefs.SetInt("RemainingGreande", 1);
          PlayerPrefs.SetInt("TotalGreande", 3);
          PlayerPrefs.SetInt("RemainingTimeBomb", 1);
          PlayerPrefs.SetInt("TotalTimeBomb", 3);
          PlayerPrefs.SetInt("RateUS", 0);
        }

      // timeScale is a global setting that survives scene loads, so it is reset to normal speed
      // here.
      Time.timeScale = 1;
      // The menu opens on the first weapon in the order.
      gun = "M19";


      if(PlayerPrefs.GetInt("Vibration") == 1)
        {
          VibrationOnButton.SetActive(true);
        }
      else
        {
          VibrationOffButton.SetActive(true);
          VibrationOnButton.SetActive(false);
        }

      // Besides swapping the buttons, the Music flag mutes or unmutes the tagged source right
      // away.
      if(PlayerPrefs.GetInt("Music") == 1)
        {
          MusicOnButton.SetActive(true);
		  MusicOffButton.SetActive(false);
		  audioSource.mute = false;
        }
      else
        {
          MusicOffButton.SetActive(true);
          MusicOnButton.SetActive(false);
		  audioSource.mute = true;
        }

      // The Sound flag only swaps the buttons here; this class plays no sound based on it.
      if(PlayerPrefs.GetInt("Sound") == 1)
        {
          SoundOnButton.SetActive(true);
          SoundOffButton.SetActive(false);
        }
      else
        {
          SoundOffButton.SetActive(true);
          SoundOnButton.SetActive(false);
        }

    }
	
	// Update is called once per frame
	void Update () {


      // Each case shows exactly one weapon button and one flag. Example: two Next presses from
      // "M19" give "MP5", which shows Mp5Button and the Germany flag, with magazine "30" and mode
      // "Burst and Auto".
      switch (gun)
        {
          case "M19":

            M1911Button.SetActive(true);
            ShotguButton.SetActive(false);
            Mp5Button.SetActive(false);
            Ak47Button.SetActive(false);
            M4Button.SetActive(false);
            SniperButton.SetActive(false);
            MGButtton.SetActive(false);
            GreandButton.SetActive(false);
            TimeBombButton.SetActive(false);

            UsFlagImage.SetActive(true);
            UkFlagImage.SetActive(false);
            GermanyFlagImage.SetActive(false);
            SovitUnionFlagImage.SetActive(false);
            // Adding "" turns the int into the string "10".
            MagazineText.text = 10 + "";
            ModeText.text = "Semi Auto";

            // Only the first two cases touch Previous: it is disabled at the first entry and
            // enabled again at "Shotgun". It then stays enabled for every later entry.
            PreviouButton.GetComponent<Button>().interactable = false;

            break;

          case "Shotgun":

            M1911Button.SetActive(false);
            ShotguButton.SetActive(true);
            Mp5Button.SetActive(false);
            Ak47Button.SetActive(false);
            M4Button.SetActive(false);
            SniperButton.SetActive(false);
            MGButtton.SetActive(false);
            GreandButton.SetActive(false);
            TimeBombButton.SetActive(false);


            UsFlagImage.SetActive(false);
            UkFlagImage.SetActive(false);
            GermanyFlagImage.SetActive(true);
            SovitUnionFlagImage.SetActive(false);
            MagazineText.text = 7 + "";
            ModeText.text = "Auto";
            PreviouButton.GetComponent<Button>().interactable = true;

            break;
          case "MP5":

            M1911Button.SetActive(false);
            ShotguButton.SetActive(false);
            Mp5Button.SetActive(true);
            Ak47Button.SetActive(false);
            M4Button.SetActive(false);
            SniperButton.SetActive(false);
            MGButtton.SetActive(false);
            GreandButton.SetActive(false);
            TimeBombButton.SetActive(false);


            UsFlagImage.SetActive(false);
            UkFlagImage.SetActive(false);
            GermanyFlagImage.SetActive(true);
            SovitUnionFlagImage.SetActive(false);
            MagazineText.text = 30 + "";
            ModeText.text = "Burst and Auto";

            break;

          case "Ak47":

            M1911Button.SetActive(false);
            ShotguButton.SetActive(false);
            Mp5Button.SetActive(false);
            Ak47Button.SetActive(true);
            M4Button.SetActive(false);
            SniperButton.SetActive(false);
            MGButtton.SetActive(false);
            GreandButton.SetActive(false);
            TimeBombButton.SetActive(false);


            UsFlagImage.SetActive(false);
            UkFlagImage.SetActive(false);
            GermanyFlagImage.SetActive(false);
            SovitUnionFlagImage.SetActive(true);
            MagazineText.text = 45 + "";
            ModeText.text = "Auto and Burst";

            break;
          case "M4":

            M1911Button.SetActive(false);
            ShotguButton.SetActive(false);
            Mp5Button.SetActive(false);
            Ak47Button.SetActive(false);
            M4Button.SetActive(true);
            SniperButton.SetActive(false);
            MGButtton.SetActive(false);
            GreandButton.SetActive(false);
            TimeBombButton.SetActive(false);


            UsFlagImage.SetActive(true);
            UkFlagImage.SetActive(false);
            GermanyFlagImage.SetActive(false);
            SovitUnionFlagImage.SetActive(false);
            MagazineText.text = 30 + "";
            ModeText.text = "Auto and Burst";

            break;

          case "Sniper":

            M1911Button.SetActive(false);
            ShotguButton.SetActive(false);
            Mp5Button.SetActive(false);
            Ak47Button.SetActive(false);
            M4Button.SetActive(false);
            SniperButton.SetActive(true);
            MGButtton.SetActive(false);
            GreandButton.SetActive(false);
            TimeBombButton.SetActive(false);

            UsFlagImage.SetActive(false);
            UkFlagImage.SetActive(true);
            GermanyFlagImage.SetActive(false);
            SovitUnionFlagImage.SetActive(false);
            MagazineText.text = 10 + "";
            ModeText.text = "Semi Auto";

            break;
          case "MG":

            M1911Button.SetActive(false);
            ShotguButton.SetActive(false);
            Mp5Button.SetActive(false);
            Ak47Button.SetActive(false);
            M4Button.SetActive(false);
            SniperButton.SetActive(false);
            MGButtton.SetActive(true);
            GreandButton.SetActive(false);
            TimeBombButton.SetActive(false);

            UsFlagImage.SetActive(true);
            UkFlagImage.SetActive(false);
            GermanyFlagImage.SetActive(false);
            SovitUnionFlagImage.SetActive(false);
            MagazineText.text = 100 + "";
            ModeText.text = "Fully Auto";

            break;

          case "Greande":

            M1911Button.SetActive(false);
            ShotguButton.SetActive(false);
            Mp5Button.SetActive(false);
            Ak47Button.SetActive(false);
            M4Button.SetActive(false);
            SniperButton.SetActive(false);
            MGButtton.SetActive(false);
            GreandButton.SetActive(true);
            TimeBombButton.SetActive(false);

            UsFlagImage.SetActive(false);
            UkFlagImage.SetActive(true);
            GermanyFlagImage.SetActive(false);
            SovitUnionFlagImage.SetActive(false);
            // Enabled again here so that stepping back from "TimeBomb" restores Next, which that
            // case disables.
            NextButton.GetComponent<Button>().interactable = true;
            MagazineText.text = 0 + "";
            ModeText.text = "Manual";

            break;

          case "TimeBomb":

            M1911Button.SetActive(false);
            ShotguButton.SetActive(false);
            Mp5Button.SetActive(false);
            Ak47Button.SetActive(false);
            M4Button.SetActive(false);
            SniperButton.SetActive(false);
            MGButtton.SetActive(false);
            GreandButton.SetActive(false);
            TimeBombButton.SetActive(true);

            UsFlagImage.SetActive(true);
            UkFlagImage.SetActive(false);
            GermanyFlagImage.SetActive(false);
            SovitUnionFlagImage.SetActive(false);
            // Next is disabled at the last entry. NextButtonFnc has no branch for "TimeBomb"
            // anyway, so gun would not change.
            NextButton.GetComponent<Button>().interactable = false;
            MagazineText.text = 0 + "";
            ModeText.text = "Manual";

            break;
        }
	}


  /// <summary>
  /// Moves one step forward in the order. Update shows the new weapon on the next frame. At
  /// "TimeBomb" no branch matches, and gun stays the same.
  /// </summary>
  public void NextButtonFnc()
    {
      if(gun == "M19")
        {
          gun = "Shotgun";
        }

      else if(gun == "Shotgun")
        {
          gun = "MP5";
        }

      else if(gun == "MP5")
        {
          gun = "Ak47";
        }
      else if(gun == "Ak47")
        {
          gun = "M4";
        }
      else if(gun == "M4")
        {
          gun = "Sniper";
        }
      else if(gun == "Sniper")
        {
          gun = "MG";
        }

      else if(gun == "MG")
        {
          gun = "Greande";
        }

      else if(gun == "Greande")
        {
          gun = "TimeBomb";
        }
    }

  /// <summary>
  /// Mirror of NextButtonFnc, moving backward. At "M19" no branch matches, and gun stays the same.
  /// </summary>
  public void PreviousButtonFnc()
    {

      if(gun == "TimeBomb")
        {
          gun = "Greande";
        }
      else if(gun == "Greande")
        {
          gun = "MG";
        }
      else if(gun == "MG")
        {
          gun = "Sniper";
        }
      else if(gun == "Sniper")
        {
          gun = "M4";
        }
      else if(gun == "M4")
        {
          gun = "Ak47";
        }
      else if(gun == "Ak47")
        {
          gun = "MP5";
        }
      else if(gun == "MP5")
        {
          gun = "Shotgun";
        }
      else if(gun == "Shotgun")
        {
          gun = "M19";
        }
    }




  /// <summary>
  /// Storing a nonzero gunnum under "Gun" also stops Start from writing the defaults again on later
  /// loads.
  /// </summary>
  public void GunSelect(int gunnum)
    {
      PlayerPrefs.SetInt("Gun", gunnum);
			// Skips the analytics call when no instance exists.
			if (GoogleAnalytics.instance) {
				GoogleAnalytics.instance.LogScreen ("Gun Num"+ gunnum);
			} 
          // Same show-then-load pair as ShowAdFnc, run before leaving the scene.
          AdmobAd.Instance().ShowInterstitialAd();
          AdmobAd.Instance().LoadInterstitialAd(true);
      // Loads the scene at build index 1, so the build scene order must keep the target scene
      // there.
      SceneManager.LoadScene(1);
    }


  public void MoreGamesButtonFnc()
    {
      // MoreGames and RateUs are public strings, so their values come from the Inspector.
      Application.OpenURL(MoreGames);
    }

  public void PrivacyPolicyButtonFnc()
    {
      Application.OpenURL("https://privacy.example/policy");
    }

  public void RateUsButtonFnc()
    {
      Application.OpenURL(RateUs);
    }

  public void QuitButtonFnc()
    {
      Application.Quit();
    }

  public void ShowAdFnc()
    {
      AdmobAd.Instance().ShowInterstitialAd();
      AdmobAd.Instance().LoadInterstitialAd(true);
    }

  /// <summary>
  /// Shows the settings panel; SettingCloseButtonFnc hides it again.
  /// </summary>
  public void SettingButtonFnc()
    {
      SettingPanl.SetActive(true);

    }
  public void SettingCloseButtonFnc()
    {
      SettingPanl.SetActive(false);
    }

  /// <summary>
  /// Each settings handler is named for the button that was pressed, not the resulting state.
  /// Pressing the visible On button stores 0 and shows the Off button.
  /// </summary>
  public void VibrationOnButtonFnc()
    {
      PlayerPrefs.SetInt("Vibration", 0);
      VibrationOnButton.SetActive(false);
      VibrationOffButton.SetActive(true);

    }

  /// <summary>
  /// Pressing Off stores 1 and brings back the On button, the reverse of the handler above.
  /// </summary>
  public void VibrationOffButtonFnc()
    {
      PlayerPrefs.SetInt("Vibration", 1);
      VibrationOnButton.SetActive(true);
      VibrationOffButton.SetActive(false);
    }

  /// <summary>
  /// Also mutes the source at once, so music stops without waiting for Start to read the flag.
  /// </summary>
  public void MusicOnButtonFnc()
    {
      MusicOnButton.SetActive(false);
      MusicOffButton.SetActive(true);
      PlayerPrefs.SetInt("Music", 0);
      audioSource.mute = true;
	 

    }

  /// <summary>
  /// Unmutes at once and stores 1, matching the Music branch in Start.
  /// </summary>
  public void MusicOffButtonFnc()
    {
      MusicOnButton.SetActive(true);
      MusicOffButton.SetActive(false);
      PlayerPrefs.SetInt("Music", 1);
      audioSource.mute = false;

	  
    }

  /// <summary>
  /// Only stores the flag and swaps the buttons. The same 0/1 meaning is used for Music and
  /// Vibration.
  /// </summary>
  public void SoundOnButtonFnc()
    {
      SoundOnButton.SetActive(false);
      SoundOffButton.SetActive(true);
      PlayerPrefs.SetInt("Sound", 0);
    }

  public void SoundOffButtonFnc()
    {
      SoundOnButton.SetActive(true);
      SoundOffButton.SetActive(false);
      PlayerPrefs.SetInt("Sound", 1);

    }

}
