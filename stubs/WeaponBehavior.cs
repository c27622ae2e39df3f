// Replacement for the first-person kit's WeaponBehavior script, written from its callers here: one
// on each of the six guns, firing and reloading them. GunSelection reads and writes its counts.
using UnityEngine;

public class WeaponBehavior : MonoBehaviour {
	/// <summary>Rounds in reserve.</summary>
	public int ammo;
	/// <summary>Rounds in the magazine.</summary>
	public int bulletsLeft;
	public int magazineSize;
	/// <summary>Seconds between rounds while fire is held; automatic guns only.</summary>
	public float fireRate;
	/// <summary>One round a press.</summary>
	public bool semiAuto;
	InputControl inputControl;
	Transform aim;
	bool held;
	float nextShot;

	void Start () {
		inputControl = GameObject.FindGameObjectWithTag("Player").GetComponent<InputControl>();
		aim = GameObject.FindGameObjectWithTag("camera").transform;
	}

	void Update () {
		if (GunSelection.ReloadButtonClick) {
			int rounds = Mathf.Min(magazineSize - bulletsLeft, ammo);
			bulletsLeft += rounds;
			ammo -= rounds;
			GunSelection.ReloadButtonClick = false;
		}
		if (inputControl.fireHold && bulletsLeft > 0 && (semiAuto ? !held : Time.time >= nextShot)) {
			bulletsLeft--;
			nextShot = Time.time + fireRate;
			// Each round is a ray from the camera; a bottle that it meets is shot.
			RaycastHit hit;
			if (Physics.Raycast(aim.position, aim.forward, out hit) && hit.collider.GetComponent<bmov>()) {
				hit.collider.GetComponent<bmov>().Bulletcollide = true;
			}
		}
		held = inputControl.fireHold;
	}
}
