using UnityEngine;

public class ButtonMove : MonoBehaviour {

	// Use this for initialization
	void Start () {


    }
	
	// Update is called once per frame
	void Update () {

		// Movement is scaled by frame time, so speed is per second.
		transform.Translate (0, 0, 0 * Time.deltaTime);
		
	}
}
