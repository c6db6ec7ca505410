/*
 * Sets the level-select state from saved progress when the scene starts. Levels 2 to 10 each have
 * a pair of objects, lN and sN. Start first deactivates every lN and activates every sN. Then, for
 * each earlier level whose PlayerPrefs key holds "ok", it swaps the pair so that lN shows and sN
 * hides.
 */
using UnityEngine;

public class levelUnlocker : MonoBehaviour
{

    public GameObject l2;
    public GameObject l3;
    public GameObject l4;
    public GameObject l5;
    public GameObject l6;
    public GameObject l7;
    public GameObject l8;
    public GameObject l9;
    public GameObject l10;


    public GameObject s2;
    public GameObject s3;
    public GameObject s4;
    public GameObject s5;
    public GameObject s6;
    public GameObject s7;
    public GameObject s8;
    public GameObject s9;
    public GameObject s10;

    /// <summary>
    /// Resetting all pairs before reading PlayerPrefs leaves any level without a saved key in its
    /// default state. Each key is checked on its own, so l5Done alone swaps the l6/s6 pair even
    /// when l4Done is unset.
    /// </summary>
    void Start ()
    {
        //pri startu se vsechy zamknou
		l2.SetActive (false);
		l3.SetActive(false);
		l4.SetActive(false);
		l5.SetActive(false);
		l6.SetActive(false);
		l7.SetActive(false);
		l8.SetActive(false);
		l9.SetActive(false);
		l10.SetActive(false);
		s2.SetActive(true);
		s3.SetActive(true);
		s4.SetActive(true);
		s5.SetActive(true);
		s6.SetActive(true);
		s7.SetActive(true);
		s8.SetActive(true);
		s9.SetActive(true);
		s10.SetActive(true);

        //podle checkpointu se otevre level

        if (PlayerPrefs.GetString("l1Done" , string.Empty) == "ok")
        {
			l2.SetActive(true);
			s2.SetActive(false);
		}
		if (PlayerPrefs.GetString ("l2Done", string.Empty) == "ok") 
		{
			l3.SetActive (true);
			s3.SetActive (false);
		}	
		if (PlayerPrefs.GetString ("l3Done", string.Empty) == "ok") 
		{
			l4.SetActive (true);
			s4.SetActive (false);
		}
		if (PlayerPrefs.GetString ("l4Done", string.Empty) == "ok") 
		{
			l5.SetActive (true);
			s5.SetActive (false);
		}
		if (PlayerPrefs.GetString ("l5Done", string.Empty) == "ok") 
		{
			l6.SetActive (true);
			s6.SetActive (false);
		}
		if (PlayerPrefs.GetString ("l6Done", string.Empty) == "ok") 
		{
			l7.SetActive (true);
			s7.SetActive (false);
		}
		if (PlayerPrefs.GetString ("l7Done", string.Empty) == "ok") 
		{
			l8.SetActive (true);
			s8.SetActive (false);
		}
		if (PlayerPrefs.GetString ("l8Done", string.Empty) == "ok") 
		{
			l9.SetActive (true);
			s9.SetActive (false);
		}
		if (PlayerPrefs.GetString ("l9Done", string.Empty) == "ok") 
		{
			l10.SetActive (true);
			s10.SetActive (false);
		}
	}

	// Update is called once per frame
	void Update () 
	{
		
	}
	
}
