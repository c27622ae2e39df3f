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
		// Integer Range excludes the upper bound; with no entries the background stays as it is.
		if (backgroundSprites.Length > 0)
			backgroundSpriteRenderer.sprite = backgroundSprites [Random.Range (0, backgroundSprites.Length)].sprite;
	}
}
