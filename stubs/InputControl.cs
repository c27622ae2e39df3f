// Replacement for the first-person kit's InputControl script, written from its callers here
// (GunSelection, Bottlemovment, WeaponBehavior): it only tells whether fire is held this frame.
using UnityEngine;

public class InputControl : MonoBehaviour {
	public bool fireHold;

	void Update () {
		fireHold = Input.GetButton("Fire1");
	}
}
