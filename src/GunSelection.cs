/*
 * Runs the in-level weapon HUD for the single weapon picked by the "Gun" preference, 1 to 9. Start
 * turns on or spawns that weapon and loads its magazine and reserve counts from PlayerPrefs.
 * Update then handles firing effects, the machine gun, grenade and time bomb logic, camera zoom,
 * slow motion and the ammo text every frame. Guns 1–6 keep their counts in a WeaponBehavior
 * component, while 7–9 keep them in private fields here. When both counts reach zero an ad panel
 * offers a refill, and the Escape key, the back button and both rate-us buttons write the counts
 * back before loading scene 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements; 

/// <summary>
/// Every weapon-specific step dispatches on PlayerPrefs "Gun", read fresh each time. A value
/// outside 1–9 matches no branch, so nothing is activated, loaded or saved for it.
/// </summary>
public class GunSelection : MonoBehaviour
{
	/// <summary>
	/// temp and TbombTemp hold the grenade and time bomb spawned from the Greande and TimeBomb
	/// prefabs. Each reload replaces them and the explosion coroutines destroy them. Update tests
	/// them with Unity's object truth check, which is false once destroyed, before a throw or an
	/// arm can start.
	/// </summary>
	public GameObject M1911,Shotgun,Mp5,Ak47, M4,MachineGun,Greande, TimeBomb, temp,TbombTemp, Sniper, reloadbutton;
	public GameObject ZoomOnButton,ZoomOffButton,SlowMotionOnbutton,SlowMotionOffButton,SoundOnButton,SoundOffButton,VibrationOnButton,VibrationOffButton;
	public GameObject SettingPanel, AdvertismentPanl, AdvertismentFailureImage, LoadingPanl, RateUSPanel, ReloadText;
	
	private Camera camera;
	/// <summary>
	/// slowmotion sets the time scale each frame. M1911FieldofView selects the fixed pistol view
	/// and wins over FieldOfView, which turns on slider zoom. adyesbuttonclick is a one-shot flag:
	/// it is set by the ad yes button and cleared by the first Update branch that reloads the
	/// reserve from PlayerPrefs.
	/// </summary>
	private bool slowmotion, FieldOfView, M1911FieldofView, adyesbuttonclick;

	public Slider zoomInSlider;
	/// <summary>
	/// Found by the "Player" tag in Start; its fireHold value is polled each frame for vibration,
	/// machine gun fire, grenade throws and bomb arming.
	/// </summary>
	private InputControl InputControl;
	/// <summary>
	/// Set by ReloadButtonFnc. In this class only the branches for weapons 7–9 read it, and each
	/// clears it once handled.
	/// </summary>
	public static bool ReloadButtonClick;
	public static bool vibration;
	/// <summary>
	/// Static, so its value outlives scene loads. Update rewrites it each frame with the active
	/// weapon's magazine count, or its loaded grenade or bomb, and it feeds the reload prompt and
	/// the ad check.
	/// </summary>
	public static int remainbullet;
	
	public Text BulletslefText,TotalammoText;
	/// <summary>
	/// For the machine gun, MachineGunRemainingBullet is the magazine and MachineGunTotalBullet the
	/// reserve. The grenade and bomb pairs work the same way: Remaining is the count in hand and
	/// Total is the reserve that a reload draws on.
	/// </summary>
	private int totalammo,MachineGunTotalBullet,MachineGunRemainingBullet,TotalGreande, RemainingGreande, TotalTimebomb, RemainingTimeBomb;
	public string RateUs;
	/// <summary>
	/// adshow latches so the ad panel is scheduled once, until the yes button clears it. once gates
	/// vibration and flips the muzzle flash. greandeonce allows one count decrement per explosion.
	/// bombonce allows one reserve draw per loaded grenade or bomb.
	/// </summary>
	private bool adshow, once, greandeonce, bombonce;
	
	/// <summary>
	/// Both components come from the MachineGun object in Start whatever weapon is selected, but
	/// only the machine gun branch uses them.
	/// </summary>
	private Animator animator;
	private AudioSource audioSource;
	/// <summary>
	/// Machine gun magazine size. Every reload tops the magazine up to this amount with rounds
	/// taken from the reserve, as far as the reserve goes.
	/// </summary>
	private int MGmagazineSize=250;
	public AudioClip MgFireClip,MgReloadClip,EmptyClip;
	/// <summary>
	/// Time.time before which no further machine gun round is taken. Each round pushes it 0.05 s
	/// ahead. At 30 fps the frames are about 0.033 s apart, so a round is taken every second frame,
	/// about 15 per second.
	/// </summary>
	private float timer;
	public ParticleSystem MgParticle;
	public GameObject MgMuzleFlash,MgMuzleLight;
	
	public GameObject shellPrefabRB;
	public GameObject shellPrefabMesh;
	public Transform  shellEjectPosition;
	/// <summary>
	/// Overwritten with a new random direction for every ejected machine gun shell, so the
	/// inspector value has no effect on firing.
	/// </summary>
	public  Vector3   shellEjectDirection = new Vector3( 0, 0, 0);
	public  Vector3   shellScale          = new Vector3( 1, 1, 1);
	public 	float	  shellForce 		  = 0.2f;
	public 	float	  shellUp				  = 0.75f;	
	public 	float	  shellSide				= 1.0f;
	public 	float	  shellForward			= 0.1f;
	public 	float	  shellRotateUp		  = 0.25f;
	public 	float	  shellRotateSide		= 0.25f;
	public  int     shellDuration       = 5;
	public  float   shellEjectDelay     = 0.0f;
	private GameObject shell,shell2;
	
	
	private AudioSource greandeAudioSource;
	public AudioClip coundown;
	private Animation greandeAnimation;
	public GameObject ExplosionGameObject;
	/// <summary>
	/// Set when a grenade is thrown or a bomb is armed, and cleared on reload. Both branches share
	/// it, since only one weapon is live in a scene.
	/// </summary>
	private bool greandebool;
	public TextMesh BombTextMesh;
	/// <summary>
	/// Replaced by the "RedPlane" child of each spawned time bomb, so any inspector value is lost
	/// once a bomb exists.
	/// </summary>
	public GameObject RedPlane;
	
	private AudioSource timeBombAudioSource;
	public AudioClip TimeebombClip;

	
	void Awake()
	{
		// GetComponent is called on the tag lookup result directly, so the scene must contain an
		// object tagged "camera" with a Camera component.
		camera = GameObject.FindGameObjectWithTag("camera").GetComponent<Camera>();
		// Preloads an interstitial so one is ready when the player leaves the level.
		AdmobAd.Instance().LoadInterstitialAd(true);
		if(Advertisement.isSupported){
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
		}
	}
	
	void Start ()
	{
		bombonce=true;
		greandeonce = true;
		// Allows the first machine gun round after 0.05 s of game time.
		timer = Time.time + 0.05f;
		once = true;
		adshow = false;
		adyesbuttonclick = false;
		InputControl = GameObject.FindGameObjectWithTag("Player").GetComponent<InputControl>();
		// Fetched even when the machine gun is not the selected weapon, so MachineGun must always
		// be assigned.
		animator=MachineGun.GetComponent<Animator>();
		audioSource = MachineGun.GetComponent<AudioSource>();
		ReloadButtonClick = false;
		// Each gun branch turns on its object and copies the saved reserve (ammo) and magazine
		// (bulletsLeft) into WeaponBehavior. With both at zero, the ad panel opens at once instead
		// of after Update's 1.5 s delay.
		if(PlayerPrefs.GetInt("Gun")==1)
		{
			M1911.SetActive(true);
			M1911FieldofView =true;	
			M1911.GetComponent<WeaponBehavior>().ammo=PlayerPrefs.GetInt("M1911GunBullets");
			M1911.GetComponent<WeaponBehavior>().bulletsLeft = PlayerPrefs.GetInt("M1911RemainBullets");
			if(M1911.GetComponent<WeaponBehavior>().ammo == 0 && M1911.GetComponent<WeaponBehavior>().bulletsLeft == 0)
			{
				AdvertismentPanl.SetActive(true);
			}
		}
		else if(PlayerPrefs.GetInt("Gun")==2)
		{
			Shotgun.SetActive(true);	
			Shotgun.GetComponent<WeaponBehavior>().ammo= PlayerPrefs.GetInt("ShotGunBullets");
			Shotgun.GetComponent<WeaponBehavior>().bulletsLeft = PlayerPrefs.GetInt("ShotGunRemainBullets");
			if(Shotgun.GetComponent<WeaponBehavior>().ammo == 0 && Shotgun.GetComponent<WeaponBehavior>().bulletsLeft == 0)
			{
				AdvertismentPanl.SetActive(true);
			}
		}
		else if(PlayerPrefs.GetInt("Gun")==3)
		{
			Mp5.SetActive(true);	
			Mp5.GetComponent<WeaponBehavior>().ammo= PlayerPrefs.GetInt("MP5GunBullets");
			Mp5.GetComponent<WeaponBehavior>().bulletsLeft = PlayerPrefs.GetInt("MP5GunRemainBullets");
			if(Mp5.GetComponent<WeaponBehavior>().ammo == 0 && Mp5.GetComponent<WeaponBehavior>().bulletsLeft == 0)
			{
				AdvertismentPanl.SetActive(true);
			}
		}
		else if(PlayerPrefs.GetInt("Gun")==4)
		{
			Ak47.SetActive(true);	
			Ak47.GetComponent<WeaponBehavior>().ammo= PlayerPrefs.GetInt("AK47GunBullets");
			Ak47.GetComponent<WeaponBehavior>().bulletsLeft = PlayerPrefs.GetInt("AK47GunRemainBullets");
			if(Ak47.GetComponent<WeaponBehavior>().ammo == 0 && Ak47.GetComponent<WeaponBehavior>().bulletsLeft == 0)
			{
				AdvertismentPanl.SetActive(true);
			}
		}
		else if(PlayerPrefs.GetInt("Gun")==5)
		{
			M4.SetActive(true);	
			M4.GetComponent<WeaponBehavior>().ammo= PlayerPrefs.GetInt("M4GunBullets");
			M4.GetComponent<WeaponBehavior>().bulletsLeft = PlayerPrefs.GetInt("M4GunRemainBullets");
			if(M4.GetComponent<WeaponBehavior>().ammo == 0 && M4.GetComponent<WeaponBehavior>().bulletsLeft == 0)
			{
				AdvertismentPanl.SetActive(true);
			}
		}
		else if(PlayerPrefs.GetInt("Gun")==6)
		{
			Sniper.SetActive(true);
			Sniper.GetComponent<WeaponBehavior>().ammo= PlayerPrefs.GetInt("SniperGunBullets");
			Sniper.GetComponent<WeaponBehavior>().bulletsLeft =PlayerPrefs.GetInt("SniperGunRemainBullets");
			if(Sniper.GetComponent<WeaponBehavior>().ammo == 0 && Sniper.GetComponent<WeaponBehavior>().bulletsLeft == 0)
			{
				AdvertismentPanl.SetActive(true);
			}
		}
		else if(PlayerPrefs.GetInt("Gun")==7)
		{
			MachineGun.SetActive(true);
			// The machine gun keeps its counts in fields here rather than in WeaponBehavior;
			// ReloadBullets and the fire loop in Update change them.
			MachineGunTotalBullet =PlayerPrefs.GetInt("MGtotalBullets");
			MachineGunRemainingBullet =PlayerPrefs.GetInt("MGRemainBullets");
			if(MachineGunTotalBullet == 0 && MachineGunRemainingBullet == 0)
			{
				AdvertismentPanl.SetActive(true);
			}
		}
		else if(PlayerPrefs.GetInt("Gun")==8)
		{
			RemainingGreande  = PlayerPrefs.GetInt("RemainingGreande");
			TotalGreande  = PlayerPrefs.GetInt("TotalGreande");
			// A grenade is spawned in hand only if one was loaded at the last save. Otherwise the
			// player has to reload, which draws from TotalGreande. The position and rotation must
			// match the spawn in Update's reload step.
			if(RemainingGreande !=0)
			{
				temp =Instantiate(Greande, new Vector3(0.2f, 0.99f, 0f),Quaternion.Euler(0, 280, 0)) as GameObject;
				greandeAnimation =temp.GetComponent<Animation>();
				greandeAudioSource=temp.GetComponent<AudioSource>();
			}
			if(TotalGreande == 0 && RemainingGreande == 0)
			{
				AdvertismentPanl.SetActive(true);
			}
		}
		else if(PlayerPrefs.GetInt("Gun")==9)
		{
			TotalTimebomb =PlayerPrefs.GetInt("TotalTimeBomb");
			RemainingTimeBomb =PlayerPrefs.GetInt("RemainingTimeBomb");
			if(RemainingTimeBomb !=0)
			{
				// Fixed world placement, repeated in Update's reload step. The prefab needs
				// children named "RedPlane" and "BombText", or the lookups below throw on null.
				TbombTemp =Instantiate(TimeBomb, new Vector3(75f, -43f, -218f) ,Quaternion.Euler(90.00f, 343.4042f, 0)) as GameObject;
				timeBombAudioSource =TbombTemp.GetComponent<AudioSource>();
				RedPlane = TbombTemp.transform.FindChild("RedPlane").gameObject;
				BombTextMesh=TbombTemp.transform.FindChild("BombText").GetComponent<TextMesh>();
			}
			if(TotalTimebomb == 0 && RemainingTimeBomb == 0)
			{
				AdvertismentPanl.SetActive(true);
			}
		}
		
		
		// Only a stored 1 means sound on. An unset key reads as 0 and mutes the AudioListener.
		// Vibration below follows the same rule.
		if(PlayerPrefs.GetInt("Sound")==1)
		{
			SoundOnButton.SetActive(true);
			SoundOffButton.SetActive(false);
			AudioListener.volume=1; 
		}
		else
		{
			SoundOnButton.SetActive(false);
			SoundOffButton.SetActive(true);
			AudioListener.volume=0; 
		}
		
		if(PlayerPrefs.GetInt("Vibration")==1)
		{
			VibrationOnButton.SetActive(true);
			VibrationOffButton.SetActive(false);
		}
		else
		{
			VibrationOnButton.SetActive(false);
			VibrationOffButton.SetActive(true);
		}
		
		
		// Slow motion and slider zoom are not saved, so every level starts with both off.
		SlowMotionOnbutton.SetActive(false);
		SlowMotionOffButton.SetActive(true);
		ZoomOnButton.SetActive(false);
		ZoomOffButton.SetActive(true);
		
	}
	
	void Update () 
	{		
		// Escape shows the loading panel, saves both counts of the active weapon under its keys,
		// shows an interstitial, preloads the next one and loads scene 0.
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
		LoadingPanl.SetActive(true);
			if(PlayerPrefs.GetInt("Gun")==1)
		{
			remainbullet=M1911.GetComponent<WeaponBehavior>().bulletsLeft;
			totalammo =M1911.GetComponent<WeaponBehavior>().ammo;
			PlayerPrefs.SetInt("M1911RemainBullets",remainbullet);
			PlayerPrefs.SetInt("M1911GunBullets",totalammo);
		}
			else if(PlayerPrefs.GetInt("Gun")==2)
		{
				remainbullet=Shotgun.GetComponent<WeaponBehavior>().bulletsLeft;
			totalammo =Shotgun.GetComponent<WeaponBehavior>().ammo;
				PlayerPrefs.SetInt("ShotGunBullets",totalammo);
			PlayerPrefs.SetInt("ShotGunRemainBullets",remainbullet);
		}
			else if(PlayerPrefs.GetInt("Gun")==3)
		{
				remainbullet=Mp5.GetComponent<WeaponBehavior>().bulletsLeft;
			totalammo =Mp5.GetComponent<WeaponBehavior>().ammo;
				PlayerPrefs.SetInt("MP5GunBullets",totalammo);
			PlayerPrefs.SetInt("MP5GunRemainBullets",remainbullet);
		}
		else if(PlayerPrefs.GetInt("Gun")==4)
		{
				remainbullet=Ak47.GetComponent<WeaponBehavior>().bulletsLeft;
			totalammo =Ak47.GetComponent<WeaponBehavior>().ammo;
				PlayerPrefs.SetInt("AK47GunBullets",totalammo);
			PlayerPrefs.SetInt("AK47GunRemainBullets",remainbullet);
		}
		else if(PlayerPrefs.GetInt("Gun")==5)
		{
				remainbullet=M4.GetComponent<WeaponBehavior>().bulletsLeft;
			totalammo =M4.GetComponent<WeaponBehavior>().ammo;
				PlayerPrefs.SetInt("M4GunBullets",totalammo);
			PlayerPrefs.SetInt("M4GunRemainBullets",remainbullet);
		}
		else if(PlayerPrefs.GetInt("Gun")==6)
		{
				remainbullet=Sniper.GetComponent<WeaponBehavior>().bulletsLeft;
			totalammo =Sniper.GetComponent<WeaponBehavior>().ammo;
				PlayerPrefs.SetInt("SniperGunBullets",totalammo);
			PlayerPrefs.SetInt("SniperGunRemainBullets",remainbullet);
		}
		else if(PlayerPrefs.GetInt("Gun")==7)
		{
			remainbullet=MachineGunRemainingBullet;
			totalammo =MachineGunTotalBullet;
			PlayerPrefs.SetInt("MGRemainBullets",remainbullet);
			PlayerPrefs.SetInt("MGtotalBullets",totalammo);
		}
		else if(PlayerPrefs.GetInt("Gun")==8)
		{
			remainbullet=RemainingGreande;
			totalammo =TotalGreande;
			PlayerPrefs.SetInt("RemainingGreande",remainbullet);
			PlayerPrefs.SetInt("TotalGreande",totalammo);
		}
		else if(PlayerPrefs.GetInt("Gun")==9)
		{
			remainbullet=RemainingTimeBomb;
			totalammo =TotalTimebomb;
			PlayerPrefs.SetInt("RemainingTimeBomb",remainbullet);
			PlayerPrefs.SetInt("TotalTimeBomb",totalammo);
		}
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
		Application.LoadLevel(0);
		}
		
		// Guns 6, 1, 2, 8 and 9 vibrate once per press, because once is reset only when fire is
		// released. The other guns vibrate on every frame fire is held. Vibration is read from
		// PlayerPrefs each frame, so the settings toggle takes effect at once.
		if(InputControl.fireHold)
		{
			if(PlayerPrefs.GetInt("Vibration")==1)
			{
				if(PlayerPrefs.GetInt("Gun")==6 || PlayerPrefs.GetInt("Gun")==1 || PlayerPrefs.GetInt("Gun")==2 || PlayerPrefs.GetInt("Gun")==8 || PlayerPrefs.GetInt("Gun")==9)
				{
					if(once)
					{
						Handheld.Vibrate();
						once=false;
					}
				}
				else{
					Handheld.Vibrate();
				}
			}				
		}
		else if(!InputControl.fireHold)
		{
			once=true;
		}
		
		
		// Time.timeScale 0.1 slows game time tenfold. It also stretches the WaitForSeconds delays
		// in the coroutines and the Time.time-based machine gun rate by the same factor.
		if(slowmotion)
		{
			Time.timeScale = 0.1f;
		}
		else
		{
			Time.timeScale =1f;
		}
		
		
		
		// The pistol view moves the camera to a fixed point at 35° and hides the slider. Slider
		// zoom uses the slider value directly as the vertical field of view in degrees. Otherwise
		// the view returns to 60°.
		if(M1911FieldofView)
		{
			camera.transform.position=new Vector3(0.04f,1.08f,0.49f);
			camera.fieldOfView =35;
			zoomInSlider.transform.gameObject.SetActive(false);
		}
		else if(FieldOfView)
		{
			zoomInSlider.transform.gameObject.SetActive(true);
			camera.fieldOfView = zoomInSlider.value;
		}
		else
		{
			zoomInSlider.transform.gameObject.SetActive(false);
			camera.fieldOfView=60;
		}
				
		
		
		
		// Guns 1–6 mirror WeaponBehavior each frame. After an ad grant, the reserve is reloaded
		// once from the PlayerPrefs value written by AdvertismentPanlYesButtonFnc, and the
		// magazine is left as it is.
		if(PlayerPrefs.GetInt("Gun")==1)
		{
			remainbullet=M1911.GetComponent<WeaponBehavior>().bulletsLeft;
			totalammo =M1911.GetComponent<WeaponBehavior>().ammo;
			
			if(adyesbuttonclick)
			{
				M1911.GetComponent<WeaponBehavior>().ammo=PlayerPrefs.GetInt("M1911GunBullets");
				totalammo = M1911.GetComponent<WeaponBehavior>().ammo;
				adyesbuttonclick = false;
			}
		}
		
		else if(PlayerPrefs.GetInt("Gun")==2)
		{
			remainbullet=Shotgun.GetComponent<WeaponBehavior>().bulletsLeft;
			totalammo =Shotgun.GetComponent<WeaponBehavior>().ammo;
			
			if(adyesbuttonclick)
			{
				Shotgun.GetComponent<WeaponBehavior>().ammo= PlayerPrefs.GetInt("ShotGunBullets");
				totalammo = Shotgun.GetComponent<WeaponBehavior>().ammo;
				adyesbuttonclick = false;
			}
		}
		
		else if(PlayerPrefs.GetInt("Gun")==3)
		{
			remainbullet=Mp5.GetComponent<WeaponBehavior>().bulletsLeft;
			totalammo =Mp5.GetComponent<WeaponBehavior>().ammo;
			
			if(adyesbuttonclick)
			{
				Mp5.GetComponent<WeaponBehavior>().ammo=PlayerPrefs.GetInt("MP5GunBullets");
				totalammo = Mp5.GetComponent<WeaponBehavior>().ammo;
				adyesbuttonclick = false;
			}
		}
		
		else if(PlayerPrefs.GetInt("Gun")==4)
		{
			remainbullet=Ak47.GetComponent<WeaponBehavior>().bulletsLeft;
			totalammo =Ak47.GetComponent<WeaponBehavior>().ammo;
			
			if(adyesbuttonclick)
			{
				Ak47.GetComponent<WeaponBehavior>().ammo=PlayerPrefs.GetInt("AK47GunBullets");
				totalammo = Ak47.GetComponent<WeaponBehavior>().ammo;
				adyesbuttonclick = false;
			}
		}
		
		else if(PlayerPrefs.GetInt("Gun")==5)
		{
			remainbullet=M4.GetComponent<WeaponBehavior>().bulletsLeft;
			totalammo =M4.GetComponent<WeaponBehavior>().ammo;
			
			if(adyesbuttonclick)
			{
				M4.GetComponent<WeaponBehavior>().ammo=PlayerPrefs.GetInt("M4GunBullets");
				totalammo = M4.GetComponent<WeaponBehavior>().ammo;
				adyesbuttonclick = false;
			}
		}
		else if(PlayerPrefs.GetInt("Gun")==6)
		{
			remainbullet=Sniper.GetComponent<WeaponBehavior>().bulletsLeft;
			totalammo =Sniper.GetComponent<WeaponBehavior>().ammo;
			
			if(adyesbuttonclick)
			{
				Sniper.GetComponent<WeaponBehavior>().ammo=PlayerPrefs.GetInt("SniperGunBullets");
				totalammo = Sniper.GetComponent<WeaponBehavior>().ammo;
				adyesbuttonclick = false;
			}
		}
		else if(PlayerPrefs.GetInt("Gun")==7)
		{
			
			// While fire is held with rounds in the magazine, the "Shoot" trigger is set and the
			// fire clip is played every frame. Rounds and shells are limited by timer.
			if(InputControl.fireHold)
			{
				if(MachineGunRemainingBullet!=0)
				{
					animator.SetTrigger("Shoot");
					// In the shoot state the flash and light flip on every frame, giving a
					// flicker. Outside that state they stay off.
					if(animator.GetCurrentAnimatorStateInfo(0).IsName("MachineGin_shoot"))
					{
						if(once)
						{
							MgMuzleFlash.GetComponent<MeshRenderer>().enabled =true;
							MgMuzleLight.GetComponent<Light>().enabled = true;
							once=false;
						}
						else{
							MgMuzleFlash.GetComponent<MeshRenderer>().enabled =false;
							MgMuzleLight.GetComponent<Light>().enabled = false;
							once=true;
						}
					}
					else{
						MgMuzleFlash.GetComponent<MeshRenderer>().enabled =false;
						MgMuzleLight.GetComponent<Light>().enabled = false;
					}
					audioSource.loop=true;
					audioSource.volume=1;
					audioSource.clip =MgFireClip;
					// The volume was just set to 1, so the PlayOneShot scale 1/volume is also 1.
					audioSource.PlayOneShot(audioSource.clip,1/audioSource.volume);
					if ( timer <= Time.time ) 
					{
						MachineGunRemainingBullet=MachineGunRemainingBullet-1;
					
						shell2 = (GameObject) Instantiate( shellPrefabMesh, shellEjectPosition.position, shellEjectPosition.transform.rotation );			
						shell2.transform.localScale = shellScale;	
						// Random.Range with int arguments returns 0, 1 or 2, so each axis takes
						// one of three values. With the defaults, side is 0.7, 1.1 or 1.5, up is
						// 0.45, 0.825 or 1.2, and forward is 0.04, 0.06 or 0.08.
						shellEjectDirection = new Vector3( shellSide * 0.7f + shellSide * 0.4f * Random.Range( 0, 3 ), shellUp * 0.6f + shellUp * 0.5f * Random.Range( 0, 3 ), shellForward * 0.4f + shellForward * 0.2f * Random.Range( 0, 3 ) );
						if ( shell2.GetComponent<Rigidbody>() ) 
						{
							// The direction is turned by this object's transform, not by the eject
							// point's, and is applied as an impulse scaled by shellForce.
							shell2.GetComponent<Rigidbody>().AddForce( transform.TransformDirection( shellEjectDirection ) * shellForce, ForceMode.Impulse );	
						}
						timer = Time.time + 0.05f;
					}
					
				}
				else{
					// Holding fire on an empty magazine hides the flash, sets "DoOpen" and plays
					// the empty clip every frame while held.
					MgMuzleFlash.GetComponent<MeshRenderer>().enabled =false;
					MgMuzleLight.GetComponent<Light>().enabled = false;
					animator.SetTrigger("DoOpen");
					audioSource.volume=1;
					audioSource.clip =EmptyClip;
					audioSource.PlayOneShot(audioSource.clip,1/audioSource.volume);
				}
				
			}
			else{
				
				if(MgMuzleFlash.activeInHierarchy)
				{
					MgMuzleFlash.GetComponent<MeshRenderer>().enabled =false;
					MgMuzleLight.GetComponent<Light>().enabled = false;
				}
				animator.SetTrigger("DoOpen");
				audioSource.loop=false;
			}
			
			// The animation and the reload sound, delayed 0.25 s, start at once, while
			// ReloadBullets moves the rounds one second later.
			if(ReloadButtonClick)
			{
				animator.SetTrigger("DoReload");
				audioSource.loop=false;
				audioSource.volume=1;
				audioSource.clip =MgReloadClip;
				audioSource.PlayDelayed(0.25f);
				StartCoroutine(ReloadBullets());
				ReloadButtonClick = false;
			}
			
			// After an ad grant, the machine gun reserve becomes the granted PlayerPrefs value.
			// The magazine is unchanged, so the player still has to reload.
			if(adyesbuttonclick)
			{
				MachineGunTotalBullet = PlayerPrefs.GetInt("MGtotalBullets");
				adyesbuttonclick = false;
			}
			remainbullet=MachineGunRemainingBullet;
			totalammo =MachineGunTotalBullet;
		}
		else if(PlayerPrefs.GetInt("Gun")==8)
		{
			
			// A loaded grenade is thrown once: greandebool stays set until the next reload, so
			// holding or pressing fire again starts no second explosion. greandeonce makes the
			// explosion reduce the count once.
			if(InputControl.fireHold && temp && !greandebool)
			{
				// The fuse is run by ExplosionFnc, which waits for the Animation's default clip
				// length plus one second.
				greandeAnimation.Play("splint");
				StartCoroutine(ExplosionFnc());
				greandebool = true;
			}
			
			// A press that would take a grenade from an empty reserve loads nothing.
			if(bombonce && TotalGreande == 0)
			{
				ReloadButtonClick=false;
			}
			if(ReloadButtonClick)
			{
				// The spawn and flag resets run on every press that reaches here. The count moves
				// only while bombonce is set: at level start and after each explosion. With Total
				// 3 and Remaining 0, a reload gives 1 in hand and 2 in reserve. The explosion then
				// drops the hand count to 0 and sets bombonce again.
				temp =Instantiate(Greande, new Vector3(0.2f, 0.99f, 0f),Quaternion.Euler(0, 280, 0)) as GameObject;
				greandeAnimation =temp.GetComponent<Animation>();
				greandeAudioSource=temp.GetComponent<AudioSource>();
				if(bombonce){
				
				RemainingGreande =RemainingGreande+1;
				TotalGreande= TotalGreande-1;
				bombonce=false;
				}
				greandeonce=true;
				greandebool=false;
				ReloadButtonClick=false;
			}
			
			if(adyesbuttonclick)
			{
				TotalGreande = PlayerPrefs.GetInt("TotalGreande");
				adyesbuttonclick = false;
			}
			remainbullet=RemainingGreande;
			totalammo =TotalGreande;
		}
		else if(PlayerPrefs.GetInt("Gun")==9)
		{
			
			if(InputControl.fireHold && TbombTemp && !greandebool)
			{
				// As with the grenade, a loaded bomb is armed once. The countdown length comes
				// from the clip length in TimeBombExplosionFnc.
				RedPlane.SetActive(true);
				BombTextMesh.text="Armed";
				timeBombAudioSource.volume=1;
				timeBombAudioSource.clip =TimeebombClip;
				timeBombAudioSource.PlayOneShot(timeBombAudioSource.clip);
				StartCoroutine(TimeBombExplosionFnc());
				greandebool = true;
			}
			
			if(bombonce && TotalTimebomb == 0)
			{
				ReloadButtonClick=false;
			}
			if(ReloadButtonClick)
			{
				// Every reload builds a fresh bomb and looks up its children again, labelled "Not
				// Armed" until fire arms it.
				TbombTemp =Instantiate(TimeBomb, new Vector3(75f, -43f, -218f) ,Quaternion.Euler(90.00f, 343.4042f, 0)) as GameObject;
				timeBombAudioSource =TbombTemp.GetComponent<AudioSource>();
				RedPlane = TbombTemp.transform.FindChild("RedPlane").gameObject;
				BombTextMesh=TbombTemp.transform.FindChild("BombText").GetComponent<TextMesh>();
				BombTextMesh.text="Not Armed";
				if(bombonce){
				
				// Same bookkeeping as the grenade: with Total 2 and Remaining 0, a reload gives 1
				// and 1, and the explosion returns the hand count to 0.
				RemainingTimeBomb =RemainingTimeBomb+1;
				TotalTimebomb= TotalTimebomb-1;
				bombonce=false;
				}
				// The time bomb shares greandeonce, greandebool and bombonce with the grenade
				// branch. This works because only one weapon is active in a scene.
				greandeonce=true;
				greandebool=false;
				ReloadButtonClick=false;
			}
			
			if(adyesbuttonclick)
			{
				TotalTimebomb = PlayerPrefs.GetInt("TotalTimeBomb");
				adyesbuttonclick = false;
			}
			remainbullet=RemainingTimeBomb;
			totalammo =TotalTimebomb;
		}
		
		// Concatenating string.Empty turns the ints into text for the labels.
		BulletslefText.text=remainbullet + string.Empty;
		TotalammoText.text=totalammo + string.Empty;
		
		// The reload prompt and button depend only on the magazine or loaded count being zero,
		// whatever the reserve holds.
		if(remainbullet == 0)
		{
			ReloadText.SetActive(true);
			reloadbutton.SetActive(true);
		}
		else
		{
			ReloadText.SetActive(false);
			reloadbutton.SetActive(false);
		}
		
		// Invoke calls by name, so AdPanlShow must keep its name. adshow stops this from
		// scheduling again every frame until the yes button clears it.
		if(totalammo == 0 && remainbullet ==0 && !adshow)
		{
			adshow = true;
			Invoke("AdPanlShow",1.5f);
		}
		
		
	}
	
	IEnumerator ExplosionFnc()
	{
		// The wait uses scaled time, so slow motion lengthens it. greandeonce makes sure only one
		// decrement happens for each loaded grenade, and resetting bombonce lets the next reload
		// draw from the reserve again.
		yield return new WaitForSeconds(greandeAnimation.clip.length+1);
		Destroy (temp);
		Instantiate(ExplosionGameObject, new Vector3 (0.2f,-4.01f,0), Quaternion.Euler(0, 280, 0));
		if(greandeonce){
			RemainingGreande =RemainingGreande-1;
			greandeonce=false;
			bombonce=true;
		}
	}
	IEnumerator TimeBombExplosionFnc()
	{
		// The countdown lasts as long as TimeebombClip, the clip set when the bomb was armed. The
		// explosion is spawned at the same fixed point the grenade uses, not where the bomb sits.
		yield return new WaitForSeconds(timeBombAudioSource.clip.length);
		Destroy (TbombTemp);
		Instantiate(ExplosionGameObject, new Vector3 (0.2f,-4.01f,0), Quaternion.Euler(0, 280, 0));
		if(greandeonce){
			RemainingTimeBomb--;
			greandeonce=false;
			bombonce=true;
		}
	}
	
	IEnumerator ReloadBullets () 
	{
		yield return new WaitForSeconds (1f);
		// Rounds are worked out when the coroutine resumes, not when reload is pressed. With 40 in
		// the magazine and 500 in reserve, min(210, 500) moves 210, giving 250 and 290. With 0 and
		// 100, min(250, 100) moves 100, giving 100 and 0.
		int rounds = Mathf.Min(MGmagazineSize - MachineGunRemainingBullet, MachineGunTotalBullet);
		MachineGunRemainingBullet = MachineGunRemainingBullet + rounds;
		MachineGunTotalBullet = MachineGunTotalBullet - rounds;
	}
	
	
	/// <summary>
	/// Reached through Invoke from Update 1.5 s after both counts of the active weapon hit zero.
	/// </summary>
	public void  AdPanlShow(){Debug.Log("Ma hun");
		AdvertismentPanl.SetActive(true);
	}
	
	/// <summary>
	/// Declining the refill shows an interstitial, writes zero to the active weapon's reserve key
	/// and loads scene 0 without saving the live counts. The grenade also has its loaded count
	/// zeroed. Other weapons keep whatever magazine value was saved last.
	/// </summary>
	public  void  AdvertismentPanlNoButtonFnc()
	{
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
		if(PlayerPrefs.GetInt("Gun")==1)
		{
			PlayerPrefs.SetInt("M1911GunBullets",0);
		}
		else if(PlayerPrefs.GetInt("Gun")==2)
		{
			PlayerPrefs.SetInt("ShotGunBullets",0);
		}
		else if(PlayerPrefs.GetInt("Gun")==3)
		{
			PlayerPrefs.SetInt("MP5GunBullets",0);
		}
		else if(PlayerPrefs.GetInt("Gun")==4)
		{
			PlayerPrefs.SetInt("AK47GunBullets",0);
		}
		else if(PlayerPrefs.GetInt("Gun")==5)
		{
			PlayerPrefs.SetInt("M4GunBullets",0);
		}
		else if(PlayerPrefs.GetInt("Gun")==6)
		{
			PlayerPrefs.SetInt("SniperGunBullets",0);
		}
		else if(PlayerPrefs.GetInt("Gun")==7)
		{
			PlayerPrefs.SetInt("MGtotalBullets",0);
		}
		else if(PlayerPrefs.GetInt("Gun")==8)
		{
			PlayerPrefs.SetInt("RemainingGreande",0);
			PlayerPrefs.SetInt("TotalGreande",0);
		}
		else if(PlayerPrefs.GetInt("Gun")==9)
		{
			PlayerPrefs.SetInt("TotalTimeBomb",0);
		}
		Application.LoadLevel(0);
	}
	
	/// <summary>
	/// The flag is set first so the next Update copies the granted reserve into the live count.
	/// When a Unity ad is ready it is shown and the larger amounts are granted, for example 500 for
	/// the machine gun. Otherwise an interstitial is shown and the smaller amounts apply, for
	/// example 250. Neither grant waits for or checks how the ad ends.
	/// </summary>
	public void AdvertismentPanlYesButtonFnc()
	{
		adyesbuttonclick = true;
		AdvertismentPanl.SetActive(false);
		if (Advertisement.IsReady()){
			Advertisement.Show();
			if(PlayerPrefs.GetInt("Gun")==1)
			{
				PlayerPrefs.SetInt("M1911GunBullets",50);
			}
			else if(PlayerPrefs.GetInt("Gun")==2)
			{
				PlayerPrefs.SetInt("ShotGunBullets",21);
			}
			else if(PlayerPrefs.GetInt("Gun")==3)
			{
				PlayerPrefs.SetInt("MP5GunBullets",90);
			}
			else if(PlayerPrefs.GetInt("Gun")==4)
			{
				PlayerPrefs.SetInt("AK47GunBullets",90);
			}
			else if(PlayerPrefs.GetInt("Gun")==5)
			{
				PlayerPrefs.SetInt("M4GunBullets",90);
			}
			else if(PlayerPrefs.GetInt("Gun")==6)
			{
				PlayerPrefs.SetInt("SniperGunBullets",15);
			}
			else if(PlayerPrefs.GetInt("Gun")==7)
			{
				PlayerPrefs.SetInt("MGtotalBullets",500);
			}
			else if(PlayerPrefs.GetInt("Gun")==8)
			{
				PlayerPrefs.SetInt("TotalGreande",3);
			}
			else if(PlayerPrefs.GetInt("Gun")==9)
			{
				PlayerPrefs.SetInt("TotalTimeBomb",3);
			}
		}else{
		
		
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
		if(PlayerPrefs.GetInt("Gun")==1)
		{
			PlayerPrefs.SetInt("M1911GunBullets",10);
		}
		else if(PlayerPrefs.GetInt("Gun")==2)
		{
			PlayerPrefs.SetInt("ShotGunBullets",7);
		}
		else if(PlayerPrefs.GetInt("Gun")==3)
		{
			PlayerPrefs.SetInt("MP5GunBullets",30);
		}
		else if(PlayerPrefs.GetInt("Gun")==4)
		{
			PlayerPrefs.SetInt("AK47GunBullets",45);
		}
		else if(PlayerPrefs.GetInt("Gun")==5)
		{
			PlayerPrefs.SetInt("M4GunBullets",30);
		}
		else if(PlayerPrefs.GetInt("Gun")==6)
		{
			PlayerPrefs.SetInt("SniperGunBullets",5);
		}
		else if(PlayerPrefs.GetInt("Gun")==7)
		{
			PlayerPrefs.SetInt("MGtotalBullets",250);
		}
		else if(PlayerPrefs.GetInt("Gun")==8)
		{
			PlayerPrefs.SetInt("TotalGreande",1);
		}
		else if(PlayerPrefs.GetInt("Gun")==9)
		{
			PlayerPrefs.SetInt("TotalTimeBomb",1);
		}
		}
		// Clearing adshow lets the panel be scheduled again the next time both counts return to
		// zero.
		adshow = false;
	}
	
	
	/// <summary>
	/// While "RateUS" is 0, which is also its value when unset, the back button only opens the rate
	/// panel, and that panel's buttons save and leave. Once it is 1, the button shows an
	/// interstitial, saves the active weapon's counts and loads scene 0.
	/// </summary>
	public void BackButtonFnc()
	{
		if(PlayerPrefs.GetInt("RateUS")==0)
		{
			RateUSPanel.SetActive(true);
		}
		else
		{
			AdmobAd.Instance().ShowInterstitialAd();
			AdmobAd.Instance().LoadInterstitialAd(true);
			
			RateUSPanel.SetActive(false);
			LoadingPanl.SetActive(true);
			
			if(PlayerPrefs.GetInt("Gun")==1)
			{
				remainbullet=M1911.GetComponent<WeaponBehavior>().bulletsLeft;
				totalammo =M1911.GetComponent<WeaponBehavior>().ammo;
				PlayerPrefs.SetInt("M1911RemainBullets",remainbullet);
				PlayerPrefs.SetInt("M1911GunBullets",totalammo);
			}
			else if(PlayerPrefs.GetInt("Gun")==2)
			{
				remainbullet=Shotgun.GetComponent<WeaponBehavior>().bulletsLeft;
				totalammo =Shotgun.GetComponent<WeaponBehavior>().ammo;
				PlayerPrefs.SetInt("ShotGunBullets",totalammo);
				PlayerPrefs.SetInt("ShotGunRemainBullets",remainbullet);
			}
			else if(PlayerPrefs.GetInt("Gun")==3)
			{
				remainbullet=Mp5.GetComponent<WeaponBehavior>().bulletsLeft;
				totalammo =Mp5.GetComponent<WeaponBehavior>().ammo;
				PlayerPrefs.SetInt("MP5GunBullets",totalammo);
				PlayerPrefs.SetInt("MP5GunRemainBullets",remainbullet);
			}
			else if(PlayerPrefs.GetInt("Gun")==4)
			{
				remainbullet=Ak47.GetComponent<WeaponBehavior>().bulletsLeft;
				totalammo =Ak47.GetComponent<WeaponBehavior>().ammo;
				PlayerPrefs.SetInt("AK47GunBullets",totalammo);
				PlayerPrefs.SetInt("AK47GunRemainBullets",remainbullet);
			}
			else if(PlayerPrefs.GetInt("Gun")==5)
			{
				remainbullet=M4.GetComponent<WeaponBehavior>().bulletsLeft;
				totalammo =M4.GetComponent<WeaponBehavior>().ammo;
				PlayerPrefs.SetInt("M4GunBullets",totalammo);
				PlayerPrefs.SetInt("M4GunRemainBullets",remainbullet);
			}
			else if(PlayerPrefs.GetInt("Gun")==6)
			{
				remainbullet=Sniper.GetComponent<WeaponBehavior>().bulletsLeft;
				totalammo =Sniper.GetComponent<WeaponBehavior>().ammo;
				PlayerPrefs.SetInt("SniperGunBullets",totalammo);
				PlayerPrefs.SetInt("SniperGunRemainBullets",remainbullet);
			}
			else if(PlayerPrefs.GetInt("Gun")==7)
			{
				remainbullet=MachineGunRemainingBullet;
				totalammo =MachineGunTotalBullet;
				PlayerPrefs.SetInt("MGRemainBullets",remainbullet);
				PlayerPrefs.SetInt("MGtotalBullets",totalammo);
			}
			else if(PlayerPrefs.GetInt("Gun")==8)
			{
				Debug.Log(RemainingGreande);
				remainbullet=RemainingGreande;
				totalammo =TotalGreande;
				PlayerPrefs.SetInt("RemainingGreande",remainbullet);
				PlayerPrefs.SetInt("TotalGreande",totalammo);
			}
			else if(PlayerPrefs.GetInt("Gun")==9)
			{
				remainbullet=RemainingTimeBomb;
				totalammo =TotalTimebomb;
				PlayerPrefs.SetInt("RemainingTimeBomb",remainbullet);
				PlayerPrefs.SetInt("TotalTimeBomb",totalammo);
			}
			
			Application.LoadLevel(0);
		}
		
		
	}
	
	/// <summary>
	/// Storing 1 makes later back presses skip the rate panel. The store page comes from the RateUs
	/// field, and then the counts are saved and scene 0 loads, with no interstitial on this path.
	/// </summary>
	public void RateUsYesButtonFnc()
	{
		PlayerPrefs.SetInt("RateUS",1);
		Application.OpenURL (RateUs);
		LoadingPanl.SetActive(true);
		
		if(PlayerPrefs.GetInt("Gun")==1)
			{
				remainbullet=M1911.GetComponent<WeaponBehavior>().bulletsLeft;
				totalammo =M1911.GetComponent<WeaponBehavior>().ammo;
				PlayerPrefs.SetInt("M1911RemainBullets",remainbullet);
				PlayerPrefs.SetInt("M1911GunBullets",totalammo);
			}
			else if(PlayerPrefs.GetInt("Gun")==2)
			{
				remainbullet=Shotgun.GetComponent<WeaponBehavior>().bulletsLeft;
				totalammo =Shotgun.GetComponent<WeaponBehavior>().ammo;
				PlayerPrefs.SetInt("ShotGunBullets",totalammo);
				PlayerPrefs.SetInt("ShotGunRemainBullets",remainbullet);
			}
			else if(PlayerPrefs.GetInt("Gun")==3)
			{
				remainbullet=Mp5.GetComponent<WeaponBehavior>().bulletsLeft;
				totalammo =Mp5.GetComponent<WeaponBehavior>().ammo;
				PlayerPrefs.SetInt("MP5GunBullets",totalammo);
				PlayerPrefs.SetInt("MP5GunRemainBullets",remainbullet);
			}
			else if(PlayerPrefs.GetInt("Gun")==4)
			{
				remainbullet=Ak47.GetComponent<WeaponBehavior>().bulletsLeft;
				totalammo =Ak47.GetComponent<WeaponBehavior>().ammo;
				PlayerPrefs.SetInt("AK47GunBullets",totalammo);
				PlayerPrefs.SetInt("AK47GunRemainBullets",remainbullet);
			}
			else if(PlayerPrefs.GetInt("Gun")==5)
			{
				remainbullet=M4.GetComponent<WeaponBehavior>().bulletsLeft;
				totalammo =M4.GetComponent<WeaponBehavior>().ammo;
				PlayerPrefs.SetInt("M4GunBullets",totalammo);
				PlayerPrefs.SetInt("M4GunRemainBullets",remainbullet);
			}
			else if(PlayerPrefs.GetInt("Gun")==6)
			{
				remainbullet=Sniper.GetComponent<WeaponBehavior>().bulletsLeft;
				totalammo =Sniper.GetComponent<WeaponBehavior>().ammo;
				PlayerPrefs.SetInt("SniperGunBullets",totalammo);
				PlayerPrefs.SetInt("SniperGunRemainBullets",remainbullet);
			}
			else if(PlayerPrefs.GetInt("Gun")==7)
			{
				remainbullet=MachineGunRemainingBullet;
				totalammo =MachineGunTotalBullet;
				PlayerPrefs.SetInt("MGRemainBullets",remainbullet);
				PlayerPrefs.SetInt("MGtotalBullets",totalammo);
			}
			else if(PlayerPrefs.GetInt("Gun")==8)
			{
				Debug.Log(RemainingGreande);
				remainbullet=RemainingGreande;
				totalammo =TotalGreande;
				PlayerPrefs.SetInt("RemainingGreande",remainbullet);
				PlayerPrefs.SetInt("TotalGreande",totalammo);
			}
			else if(PlayerPrefs.GetInt("Gun")==9)
			{
				remainbullet=RemainingTimeBomb;
				totalammo =TotalTimebomb;
				PlayerPrefs.SetInt("RemainingTimeBomb",remainbullet);
				PlayerPrefs.SetInt("TotalTimeBomb",totalammo);
			}
			
		Application.LoadLevel(0);
	}
	
	/// <summary>
	/// "RateUS" stays 0 here, so the rate panel appears again on the next back press.
	/// </summary>
	public void RateUsNoButtonFnc()
	{
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
		LoadingPanl.SetActive(true);
		
		if(PlayerPrefs.GetInt("Gun")==1)
		{
			remainbullet=M1911.GetComponent<WeaponBehavior>().bulletsLeft;
			totalammo =M1911.GetComponent<WeaponBehavior>().ammo;
			PlayerPrefs.SetInt("M1911RemainBullets",remainbullet);
			PlayerPrefs.SetInt("M1911GunBullets",totalammo);
		}
		else if(PlayerPrefs.GetInt("Gun")==2)
		{
			remainbullet=Shotgun.GetComponent<WeaponBehavior>().bulletsLeft;
			totalammo =Shotgun.GetComponent<WeaponBehavior>().ammo;
			PlayerPrefs.SetInt("ShotGunBullets",totalammo);
			PlayerPrefs.SetInt("ShotGunRemainBullets",remainbullet);
		}
		else if(PlayerPrefs.GetInt("Gun")==3)
		{
			remainbullet=Mp5.GetComponent<WeaponBehavior>().bulletsLeft;
			totalammo =Mp5.GetComponent<WeaponBehavior>().ammo;
			PlayerPrefs.SetInt("MP5GunBullets",totalammo);
			PlayerPrefs.SetInt("MP5GunRemainBullets",remainbullet);
		}
		else if(PlayerPrefs.GetInt("Gun")==4)
		{
			remainbullet=Ak47.GetComponent<WeaponBehavior>().bulletsLeft;
			totalammo =Ak47.GetComponent<WeaponBehavior>().ammo;
			PlayerPrefs.SetInt("AK47GunBullets",totalammo);
			PlayerPrefs.SetInt("AK47GunRemainBullets",remainbullet);
		}
		else if(PlayerPrefs.GetInt("Gun")==5)
		{
			remainbullet=M4.GetComponent<WeaponBehavior>().bulletsLeft;
			totalammo =M4.GetComponent<WeaponBehavior>().ammo;
			PlayerPrefs.SetInt("M4GunBullets",totalammo);
			PlayerPrefs.SetInt("M4GunRemainBullets",remainbullet);
		}
		else if(PlayerPrefs.GetInt("Gun")==6)
		{
			remainbullet=Sniper.GetComponent<WeaponBehavior>().bulletsLeft;
			totalammo =Sniper.GetComponent<WeaponBehavior>().ammo;
			PlayerPrefs.SetInt("SniperGunBullets",totalammo);
			PlayerPrefs.SetInt("SniperGunRemainBullets",remainbullet);
		}
		else if(PlayerPrefs.GetInt("Gun")==7)
		{
			remainbullet=MachineGunRemainingBullet;
			totalammo =MachineGunTotalBullet;
			PlayerPrefs.SetInt("MGRemainBullets",remainbullet);
			PlayerPrefs.SetInt("MGtotalBullets",totalammo);
		}
		else if(PlayerPrefs.GetInt("Gun")==8)
		{
			Debug.Log(RemainingGreande);
			remainbullet=RemainingGreande;
			totalammo =TotalGreande;
			PlayerPrefs.SetInt("RemainingGreande",remainbullet);
			PlayerPrefs.SetInt("TotalGreande",totalammo);
		}
		else if(PlayerPrefs.GetInt("Gun")==9)
		{
			remainbullet=RemainingTimeBomb;
			totalammo =TotalTimebomb;
			PlayerPrefs.SetInt("RemainingTimeBomb",remainbullet);
			PlayerPrefs.SetInt("TotalTimeBomb",totalammo);
		}
		
		Application.LoadLevel(0);
	}
	
	
	/// <summary>
	/// Turns slider zoom off. Gun 1 goes back to its fixed 35° view and other weapons to the 60°
	/// default, which Update applies on the next frame.
	/// </summary>
	public void ZoomOnButtonFnc()
	{
		ZoomOnButton.SetActive(false);
		ZoomOffButton.SetActive(true);
		if(PlayerPrefs.GetInt("Gun")==1)
		{
		M1911FieldofView=true;
		}
		else{
			FieldOfView =false;
		}
	}
	/// <summary>
	/// Turns slider zoom on for any weapon. It clears the fixed pistol view and starts the slider
	/// at that weapon's resting field of view.
	/// </summary>
	public void ZoomOffButtonFnc()
	{
		ZoomOnButton.SetActive(true);
		ZoomOffButton.SetActive(false);
		M1911FieldofView =false;
		FieldOfView =true;
		if(PlayerPrefs.GetInt("Gun")==1)
		{
			zoomInSlider.value=35;
		}
		else{
			zoomInSlider.value=60;
		}
	}
	/// <summary>
	/// Mutes at once and stores "Sound" as 0, which Start reads on the next level load.
	/// SoundoffButtonFnc does the reverse.
	/// </summary>
	public void SoundOnButtonFnc()
	{
		SoundOnButton.SetActive(false);
		SoundOffButton.SetActive(true);
		PlayerPrefs.SetInt("Sound",0);
		AudioListener.volume=0;
	}
	public void SoundoffButtonFnc()
	{
		SoundOnButton.SetActive(true);
		SoundOffButton.SetActive(false);
		PlayerPrefs.SetInt("Sound",1);
		AudioListener.volume=1;
	}
	/// <summary>
	/// Only sets the static flag; Update does the reload work for weapons 7–9.
	/// </summary>
	public void ReloadButtonFnc()
	{
		ReloadButtonClick = true;
	}
	/// <summary>
	/// Clears slowmotion, so the next Update sets the time scale back to 1. SlowMotionOffFnc sets
	/// it, giving 0.1.
	/// </summary>
	public void SlowMotionOnFnc()
	{
		slowmotion = false;
		SlowMotionOnbutton.SetActive(false);
		SlowMotionOffButton.SetActive(true);
	}
	public void SlowMotionOffFnc()
	{
		slowmotion = true;
		SlowMotionOnbutton.SetActive(true);
		SlowMotionOffButton.SetActive(false);
	}
	/// <summary>
	/// Stores "Vibration" as 0. Update reads the key every frame, so vibration stops on the next
	/// frame.
	/// </summary>
	public void VibrationOnButtonFnc()
	{
		PlayerPrefs.SetInt("Vibration",0);
		VibrationOnButton.SetActive(false);
		VibrationOffButton.SetActive(true);
	}
	public void VibrationOffButtonFnc()
	{
		PlayerPrefs.SetInt("Vibration",1);
		VibrationOnButton.SetActive(true);
		VibrationOffButton.SetActive(false);
	}
	/// <summary>
	/// Only hides the settings panel; the toggles inside it take effect as they are pressed.
	/// </summary>
	public void SettingCloseButtonFnc()
	{
		SettingPanel.SetActive(false);
	}
	/// <summary>
	/// Opens the settings panel without pausing; the game time scale stays as it was.
	/// </summary>
	public void settingButtonFnc()
	{
		SettingPanel.SetActive(true);
	}
}
