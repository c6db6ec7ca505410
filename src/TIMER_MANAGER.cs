/*
 * Times a level from when GameManager.gameStarted turns on until a win or loss, and shows the
 * running time. On a win it saves the finish time, keeps the lowest time in PlayerPrefs and lights
 * one to three stars through STARS_MANAGER.
 */
using UnityEngine;
using UnityEngine.UI;

public class TIMER_MANAGER : MonoBehaviour {

    // časovač v textu
    public float timer;
    public float finishTime;
    public Text finishTimeText;
    // text pro nejlepší čas uložený v PlayerPrefs
    public Text bestTimeText;

    public STARS_MANAGER smanager;

    public MANAGER _manager;
    public Text TimerText;

	/// <summary>
	/// Awake clears the shared game flags so a reloaded scene starts unstarted; it runs before
	/// MANAGER's Start, whose level coroutine later sets gameStarted.
	/// </summary>
	void Awake ()
    {
        // definování všech proměnných pomocí najití gameobjektu, počátek SW scén...
        finishTimeText = GameObject.Find("FinishTime").GetComponent<Text>();
        bestTimeText = GameObject.Find("BestTime").GetComponent<Text>();
        TimerText = GameObject.Find("TimerText").GetComponent<Text>();
        smanager = GameObject.Find("STARS_MANAGER").GetComponent<STARS_MANAGER>();
        _manager = GameObject.Find("MANAGER").GetComponent<MANAGER>();
        GameManager.gameStarted = false;
        GameManager.gameWin = false;
        GameManager.gameLost = false;
    }
	
    void Start () 
    {
        // With no "start" key, bestTime is seeded to float.MaxValue so the first finish always
        // beats it; after PlayerPrefs.DeleteAll this seeding happens again.
        if(PlayerPrefs.GetString("start") == string.Empty)// nastavi nejlepsi cas na maximum a nastavi start na true
        {
            PlayerPrefs.SetFloat("bestTime", float.MaxValue);
            PlayerPrefs.SetString("start", "true");
        }
    }

    void Update ()
    {
        if (GameManager.gameStarted && GameManager.gameWin == false && GameManager.gameLost == false)
        {
            timer += Time.deltaTime;
            TimerText.text = "Time: " + timer.ToString("f2");
        }
        // gameWin stays true, so scoring runs on every later frame; timer no longer advances then,
        // so each pass writes the same values.
        if (GameManager.gameWin == true)
        {
            setScore(); // uložení scor
            setStar(); // uložení hvězd
            print("TIMER = " + timer);
        }

    }

    void setScore()
    {
        // "bestTime" is one key, shared by every level that uses this script.
        if (timer < PlayerPrefs.GetFloat("bestTime"))
        {
            PlayerPrefs.SetFloat("bestTime", timer);
            PlayerPrefs.Save();
            bestTimeText.text = PlayerPrefs.GetFloat("bestTime").ToString("f2");
        }
        PlayerPrefs.SetFloat("finishTime", timer);
        PlayerPrefs.Save();
        finishTimeText.text = timer.ToString("f2");
        bestTimeText.text = PlayerPrefs.GetFloat("bestTime").ToString("f2");
    }
    void setStar()
    {
        // The bands do not overlap: (1,10] gives three stars, (10,20] gives two and above 20 gives
        // one; for example, 12.5 s gives two stars, and 1 s or less gives none.
        if (timer > 1 && timer <= 10)
        {
            smanager.addStar1();
            smanager.addStar2();
            smanager.addStar3();
            print("3 STARS ADDED");
        }
        if (timer > 10f && timer <= 20)
        {
            smanager.addStar1();
            smanager.addStar2();
            print("2 STARS ADDED");
        }
        if (timer > 20f && timer <= float.MaxValue)
        {
            smanager.addStar1();
            print("1 STARS ADDED");
        }
    }
}
