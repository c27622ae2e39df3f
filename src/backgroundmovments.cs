using UnityEngine;
using UnityEngine.UI;

public class backgroundmovments : MonoBehaviour {
	public Image backgroundSpriteRenderer;
	public Image[] backgroundSprites;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Integer Range excludes the upper bound, so the array needs at least one entry.
		backgroundSpriteRenderer = backgroundSprites [Random.Range (0, backgroundSprites.Length)];
	}
}
