using UnityEngine;

public class ShellDestroy : MonoBehaviour {
	/// <summary>
	/// Delay in seconds passed to Destroy, so a shell lasts two seconds.
	/// </summary>
	float Destroytime=2;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		Destroy(gameObject, Destroytime);
	}
}
