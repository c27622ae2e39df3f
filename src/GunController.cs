using UnityEngine;

/// <summary>
/// Plays gun animations and sounds. Button handlers set flags, and Update acts on them.
/// </summary>
public class GunController : MonoBehaviour {
	Animation Anim;
	bool fire;
	bool Ready;
	bool Reload;
	public AudioClip FireSound;
	public AudioClip ReadySound;
	public AudioClip ReloadSound;
	public AudioClip EmptySound;
	public AudioClip BurstSound;
	AudioSource audioSource;
    float Timer;
    float time;

	// Use this for initialization
	void Start () {
        time = 1;

        fire = Ready = Reload = false;
		Anim = GetComponent<Animation>();
		audioSource = GetComponent<AudioSource>();
    }
	
	// Update is called once per frame
	void Update () {

		// While held, the fire clip restarts every frame.
		if(fire){
            Debug.Log(Timer);

            // Timer takes time's value before the increment. From a fresh start time is 1, so
            // burst begins on the third held frame. OnReleasedButton sets time back, so each press does.
            Timer = time++;
                if(Timer >2 ){
                // Burst plays the fire animation at five times normal speed.
                Anim["Fire"].speed = 5;

                Anim.CrossFade("Fire");
				audioSource.clip = BurstSound;
				audioSource.Play();    
                }
                else
                {
                Anim["Fire"].speed = 1;
                Anim.CrossFade("Fire");
				audioSource.clip = FireSound;
				audioSource.Play();
                }
		}

		if(Ready){
				Anim.CrossFade("Ready");
				audioSource.clip = ReadySound;
				audioSource.Play();
				// Ready and Reload are one-shot and clear after playing once.
				Ready = false;
		}

		if(Reload){
				Anim.CrossFade("Reload");
				audioSource.clip = ReloadSound;
				audioSource.Play();
				Reload = false;
		}
	}

	public void FireAnimButton(){
        Debug.Log("Fire in on");
		fire = true;
	}

	public void ReadyGunAnimation(){
		Ready = true;
	}

	public void ReloadGunAnimation(){
		Reload = true;
	}


    public void OnReleasedButton()
    {
                Debug.Log("Fire is off");
        fire = false;
        Timer = 0;
        time = 1;
    }

}
