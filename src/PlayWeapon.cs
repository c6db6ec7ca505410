using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class PlayWeapon : MonoBehaviour {

    AudioSource source;
    public AudioClip weaponSound;

    // Use this for initialization
    void Start () {
        source = GetComponent<AudioSource>();
    }
	
	// Update is called once per frame
	void Update () {
      
    }

    /// <summary>
    /// Fires only when press and release both land on this collider, at volume scale 2.
    /// </summary>
    private void OnMouseUpAsButton()
    {
        source.PlayOneShot(weaponSound, 2f);
    }
}
