/*
 * Starts the current level by reading the scene's build index and running the matching coroutine,
 * L1 to L10. Each coroutine equips the chosen weapon and may show dialogue texts one after another
 * until each is dismissed. It then waits waitStartLevel seconds, releases the chicken into physics
 * (and, from level 2, the enemy), and sets GameManager.gameStarted, which TIMER_MANAGER watches to
 * start its clock. Scenes with an index outside 1 to 10 start no coroutine, so nothing here sets
 * gameStarted for them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class MANAGER : MonoBehaviour {

    slepiceWeapons sWeapons;
    slepiceController slepice;
    EnemyScript enemy;

    /// <summary>
    /// Dialogue objects shown in index order: level 1 reads only index 0, levels 2 to 5 and 10 read
    /// indices 0 to 2, and levels 6 to 9 read none, so the array must be at least that long for the
    /// scene.
    /// </summary>
    public GameObject[] _texty;
    [HideInInspector]
    public int LevelLoaded;
    /// <summary>
    /// Extra delay in seconds before the level goes live, counted from the last text being
    /// dismissed, or from the weapon change in levels 6 to 9.
    /// </summary>
    public float waitStartLevel;
    public AudioClip bubble;
    AudioSource source;

    /// <summary>
    /// Awake sets LevelLoaded before any Start runs, so the switch in Start sees the right index.
    /// </summary>
    private void Awake()
    {
        LevelLoaded = SceneManager.GetActiveScene().buildIndex;
    }
  
    void Start()
    {
        // The second argument is Unity Ads test mode, turned off here.
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        source = GetComponent<AudioSource>();
        sWeapons = GameObject.Find("Chicken").GetComponent<slepiceWeapons>();
        slepice = GameObject.Find("Chicken").GetComponent<slepiceController>();
        // Level 1 needs no "enemy" object, but every other level coroutine dereferences enemy, so
        // those scenes must contain one.
        if (LevelLoaded >= 2)
        {
            enemy = GameObject.Find("enemy").GetComponent<EnemyScript>();
        }
        // Coroutines are started by string name, so renaming any of L1 to L10 breaks the match
        // without a compile error.
        switch (LevelLoaded)
        {
            case 1:
                StartCoroutine("L1");
                break;
            case 2:
                StartCoroutine("L2");
                break;
            case 3:
                StartCoroutine("L3");
                break;
            case 4:
                StartCoroutine("L4");
                break;
            case 5:
                StartCoroutine("L5");
                break;
            case 6:
                StartCoroutine("L6");
                break;
            case 7:
                StartCoroutine("L7");
                break;
            case 8:
                StartCoroutine("L8");
                break;
            case 9:
                StartCoroutine("L9");
                break;
            case 10:
                StartCoroutine("L10");
                break;
        }
    } 
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    /// <summary>
    /// Level 1 shows one text after 1 s, then runs the release sequence with no enemy.
    /// </summary>
    IEnumerator L1()
    {
        print("this is sudy");
        //po načtení scény nastaví zbraň, zobrazí text, počká na jeho vypnutí a povolí hře aktivovat slepici
        sWeapons.ChangeWeapon(GameManager.weaponSelected);
        yield return new WaitForSeconds(1f);
        _texty[0].SetActive(true);
        source.PlayOneShot(bubble);
        // Resumes only when the text object is deactivated, for example by disableText on the
        // first touch; if nothing hides it, the level never starts.
        yield return new WaitUntil(() => _texty[0].activeSelf == false);
        print("text1 deaktivovan");
        yield return new WaitForSeconds(waitStartLevel);
        // Turning off isKinematic hands the body to the physics engine, so physics forces act on
        // the chicken only from here.
        slepice.slepiceRB.isKinematic = false;
        slepice.slepiceAlive = true;
        sWeapons.ActivateWeapon(GameManager.weaponSelected);
        // Set last so the TIMER_MANAGER clock starts only once the chicken and weapon are live.
        GameManager.gameStarted = true;
    }

    /// <summary>
    /// Levels 2 to 5 share one sequence: a 0.3 s pause, then three texts, each with the bubble
    /// sound and a 0.1 s gap after it is dismissed, then release of both chicken and enemy.
    /// </summary>
    IEnumerator L2()
    {
        print("this is enemy2");
        sWeapons.ChangeWeapon(GameManager.weaponSelected);
        yield return new WaitForSeconds(0.3f);
        _texty[0].SetActive(true);
        source.PlayOneShot(bubble);
        yield return new WaitUntil(() => _texty[0].activeSelf == false);
        yield return new WaitForSeconds(0.1f);
        _texty[1].SetActive(true);
        source.PlayOneShot(bubble);
        yield return new WaitUntil(() => _texty[1].activeSelf == false);
        // Texts follow strictly in order; each is shown only after the previous one has been
        // hidden.
        yield return new WaitForSeconds(0.1f);
        _texty[2].SetActive(true);
        source.PlayOneShot(bubble);
        yield return new WaitUntil(() => _texty[2].activeSelf == false);
        yield return new WaitForSeconds(waitStartLevel);
        slepice.slepiceRB.isKinematic = false;
        slepice.slepiceAlive = true;
        // The enemy is released in the same frame as the chicken, so both bodies come under
        // physics together.
        enemy.enemyAlive = true;
        enemy.rb.isKinematic = false;
        sWeapons.ActivateWeapon(GameManager.weaponSelected);
        GameManager.gameStarted = true;
    }

    /// <summary>
    /// Same steps as L2, apart from the printed label.
    /// </summary>
    IEnumerator L3()
    {
        print("this is enemy3");
        sWeapons.ChangeWeapon(GameManager.weaponSelected);
        yield return new WaitForSeconds(0.3f);
        _texty[0].SetActive(true);
        source.PlayOneShot(bubble);
        yield return new WaitUntil(() => _texty[0].activeSelf == false);
        yield return new WaitForSeconds(0.1f);
        _texty[1].SetActive(true);
        source.PlayOneShot(bubble);
        yield return new WaitUntil(() => _texty[1].activeSelf == false);
        yield return new WaitForSeconds(0.1f);
        _texty[2].SetActive(true);
        source.PlayOneShot(bubble);
        yield return new WaitUntil(() => _texty[2].activeSelf == false);
        yield return new WaitForSeconds(waitStartLevel);
        slepice.slepiceRB.isKinematic = false;
        slepice.slepiceAlive = true;
        enemy.enemyAlive = true;
        enemy.rb.isKinematic = false;
        sWeapons.ActivateWeapon(GameManager.weaponSelected);
        GameManager.gameStarted = true;
    }
    
    /// <summary>
    /// Identical to L2 apart from the printed label, so a change to this level flow has to be made
    /// in each copy.
    /// </summary>
    IEnumerator L4()
    {
        print("this is enemy4");
        sWeapons.ChangeWeapon(GameManager.weaponSelected);
        yield return new WaitForSeconds(0.3f);
        _texty[0].SetActive(true);
        source.PlayOneShot(bubble);
        yield return new WaitUntil(() => _texty[0].activeSelf == false);
        yield return new WaitForSeconds(0.1f);
        _texty[1].SetActive(true);
        source.PlayOneShot(bubble);
        yield return new WaitUntil(() => _texty[1].activeSelf == false);
        yield return new WaitForSeconds(0.1f);
        _texty[2].SetActive(true);
        source.PlayOneShot(bubble);
        yield return new WaitUntil(() => _texty[2].activeSelf == false);
        yield return new WaitForSeconds(waitStartLevel);
        slepice.slepiceRB.isKinematic = false;
        slepice.slepiceAlive = true;
        enemy.enemyAlive = true;
        enemy.rb.isKinematic = false;
        sWeapons.ActivateWeapon(GameManager.weaponSelected);
        GameManager.gameStarted = true;
    }

    /// <summary>
    /// Same steps as L2, apart from the printed label.
    /// </summary>
    IEnumerator L5()
    {
        print("this is enemy5");
        sWeapons.ChangeWeapon(GameManager.weaponSelected);
        yield return new WaitForSeconds(0.3f);
        _texty[0].SetActive(true);
        source.PlayOneShot(bubble);
        yield return new WaitUntil(() => _texty[0].activeSelf == false);
        yield return new WaitForSeconds(0.1f);
        _texty[1].SetActive(true);
        source.PlayOneShot(bubble);
        yield return new WaitUntil(() => _texty[1].activeSelf == false);
        yield return new WaitForSeconds(0.1f);
        _texty[2].SetActive(true);
        source.PlayOneShot(bubble);
        yield return new WaitUntil(() => _texty[2].activeSelf == false);
        yield return new WaitForSeconds(waitStartLevel);
        slepice.slepiceRB.isKinematic = false;
        slepice.slepiceAlive = true;
        enemy.enemyAlive = true;
        enemy.rb.isKinematic = false;
        sWeapons.ActivateWeapon(GameManager.weaponSelected);
        GameManager.gameStarted = true;
    }

    /// <summary>
    /// Levels 6 to 9 skip dialogue: weapon change, waitStartLevel, then release of chicken and
    /// enemy.
    /// </summary>
    IEnumerator L6()
    {
        print("this is enemy6");
        sWeapons.ChangeWeapon(GameManager.weaponSelected);
        yield return new WaitForSeconds(waitStartLevel);
        slepice.slepiceRB.isKinematic = false;
        slepice.slepiceAlive = true;
        enemy.enemyAlive = true;
        enemy.rb.isKinematic = false;
        sWeapons.ActivateWeapon(GameManager.weaponSelected);
        GameManager.gameStarted = true;
    }

    /// <summary>
    /// Same as L6, apart from the printed label.
    /// </summary>
    IEnumerator L7()
    {
        print("this is enemy7");
        sWeapons.ChangeWeapon(GameManager.weaponSelected);
        yield return new WaitForSeconds(waitStartLevel);
        slepice.slepiceRB.isKinematic = false;
        slepice.slepiceAlive = true;
        enemy.enemyAlive = true;
        enemy.rb.isKinematic = false;
        sWeapons.ActivateWeapon(GameManager.weaponSelected);
        GameManager.gameStarted = true;
    }

    /// <summary>
    /// Same as L6, apart from the printed label.
    /// </summary>
    IEnumerator L8()
    {
        print("this is enemy8");
        sWeapons.ChangeWeapon(GameManager.weaponSelected);
        yield return new WaitForSeconds(waitStartLevel);
        slepice.slepiceRB.isKinematic = false;
        slepice.slepiceAlive = true;
        enemy.enemyAlive = true;
        enemy.rb.isKinematic = false;
        sWeapons.ActivateWeapon(GameManager.weaponSelected);
        GameManager.gameStarted = true;
    }

    /// <summary>
    /// Same as L6, apart from the printed label.
    /// </summary>
    IEnumerator L9()
    {
        print("this is enemy9");
        sWeapons.ChangeWeapon(GameManager.weaponSelected);
        yield return new WaitForSeconds(waitStartLevel);
        slepice.slepiceRB.isKinematic = false;
        slepice.slepiceAlive = true;
        enemy.enemyAlive = true;
        enemy.rb.isKinematic = false;
        sWeapons.ActivateWeapon(GameManager.weaponSelected);
        GameManager.gameStarted = true;
    }

    /// <summary>
    /// Level 10 shows its three texts straight away, with no opening pause, then follows the L2
    /// release sequence.
    /// </summary>
    IEnumerator L10()
    {
        print("this is enemy10");
        sWeapons.ChangeWeapon(GameManager.weaponSelected);
        _texty[0].SetActive(true);
        source.PlayOneShot(bubble);
        yield return new WaitUntil(() => _texty[0].activeSelf == false);
        yield return new WaitForSeconds(0.1f);
        _texty[1].SetActive(true);
        source.PlayOneShot(bubble);
        yield return new WaitUntil(() => _texty[1].activeSelf == false);
        yield return new WaitForSeconds(0.1f);
        _texty[2].SetActive(true);
        source.PlayOneShot(bubble);
        yield return new WaitUntil(() => _texty[2].activeSelf == false);
        yield return new WaitForSeconds(waitStartLevel);
        slepice.slepiceRB.isKinematic = false;
        slepice.slepiceAlive = true;
        enemy.enemyAlive = true;
        enemy.rb.isKinematic = false;
        sWeapons.ActivateWeapon(GameManager.weaponSelected);
        GameManager.gameStarted = true;
    }

    /// <summary>
    /// Loads a scene by build index; it is public and takes one int, so a UI button event can call
    /// it.
    /// </summary>
    public void LoadScene(int sceneID)
    {
        SceneManager.LoadScene(sceneID);
    }

}
