/*
 * Spawns a copy of the bottle1 prefab at this object's position every two seconds, after a
 * one-second delay, while GunSelection.remainbullet is not zero.
 */
using UnityEngine;

public class Bottlemovment : MonoBehaviour
{
	private int random;
	public GameObject bottle1;
	InputControl inputControl;
	// Use this for initialization
	void Start()
	{

		inputControl = GameObject.FindGameObjectWithTag("Player").GetComponent<InputControl>();
		// The string must match the method name exactly, or no bottles spawn.
		InvokeRepeating("BottleInstantiate", 1f, 2f);
	}

	void FixedUpdate()
	{			
	}
	// Update is called once per frame
	void Update()
	{
		random = Random.Range(0, 10);		
	}

	void BottleInstantiate()
	{
		if (GunSelection.remainbullet != 0)
		{
			Instantiate(bottle1, transform.position, Quaternion.identity);
		}
	}
}
