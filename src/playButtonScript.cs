using UnityEngine;
using DG.Tweening;
public class playButtonScript : MonoBehaviour {
	public Transform cameraMenu;
	private AudioSource source;
	public AudioClip slepicesound;
	// Use this for initialization
	void Start () {
		source = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// A tap plays the click sound and slides the camera to x = 20, the level list.
	/// </summary>
	void OnMouseOver () {
		
		if (Input.GetMouseButtonDown(0)) {
			print ("Pressed PlayButton");
			source.PlayOneShot(slepicesound);
			cameraMenu.DOLocalMoveX (20f, 0.3f);
		}
	}
}
