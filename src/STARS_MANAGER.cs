/*
 * Holds three star sprites found by name at Start and turns each one on when asked; TIMER_MANAGER
 * calls these on a win.
 */
using UnityEngine;

public class STARS_MANAGER : MonoBehaviour {

    public SpriteRenderer star1;
    public SpriteRenderer star2;
    public SpriteRenderer star3;
    // Use this for initialization

    void Awake () {
	}

    /// <summary>
    /// Replaces any Inspector assignments with lookups of objects named "1star", "2star" and
    /// "3star"; if one is missing, Find returns null and GetComponent throws.
    /// </summary>
    void Start()
    {
        star1 = GameObject.Find("1star").GetComponent<SpriteRenderer>();
        star2 = GameObject.Find("2star").GetComponent<SpriteRenderer>();
        star3 = GameObject.Find("3star").GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update () {
		
	}

    /// <summary>
    /// These methods only ever enable a star, so the repeated calls that come once per frame after
    /// a win leave the star shown.
    /// </summary>
    public void addStar1()
    {
        if (star1.enabled == false)
        {
            star1.enabled = true;
        }
    }
    public void addStar2()
    {
        if (star2.enabled == false)
        {
            star2.enabled = true;
        }
    }
    public void addStar3()
    {
        if (star3.enabled == false)
        {
            star3.enabled = true;
        }
    }
}
