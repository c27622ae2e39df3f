using UnityEngine;
public class bmov : MonoBehaviour {
	Rigidbody rb;
	public float x;
	public float y;
	public float z;
	public bool Bulletcollide;
	// Use this for initialization
	void Start (){
		Bulletcollide = false;
		rb = GetComponent<Rigidbody>();
		rb.velocity = new Vector3 (x, y, z);
		// The integer Range overload gives whole-number spin: 0-4 on x, 0-9 on y and z.
		rb.angularVelocity = new Vector3 (Random.Range(0, 5), Random.Range(0, 10), Random.Range(0, 10));
		
	}
	
	void FixedUpdate () {
		

	}
		// Update is called once per frame
	void Update (){
		// Set by the shot that meets this target.
		if (Bulletcollide) {
			Destroy (gameObject);
			Bulletcollide = false;
		}

	
	
	}
	
	
	
	

}
