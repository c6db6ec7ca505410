using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class linecast : MonoBehaviour
{
	public Rigidbody2D slepice;
	public slepiceWeapons changeWeapon;
	public slepiceWeapons activateWeapon; //ACTIVATE
	private RaycastHit2D hit;
	public Transform start;
	public Transform end;
	public LayerMask barellMask;
	public levelCleared cleared; //level mission accomplished
	// Use this for initialization
	
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
		
		// Only colliders on barellMask count; an empty line means no target is left.
		hit = Physics2D.Linecast(start.position, end.position, barellMask);
		Debug.DrawLine(start.position, end.position, Color.red);
		
		
		
		// Until the level is won, a fresh check coroutine starts on every frame the line is empty,
		// so several can run at once; only the first to find it still empty wins.
		if (hit.collider == null && !GameManager.gameWin)
		{
			//Check for barells in a group over some time, not every fraime		
			StartCoroutine ("CheckCollider");
		}
		
	}
	/// <summary>
	/// The line is tested again after 0.1 s, and the level counts as won only if it is still empty
	/// and not won already.
	/// </summary>
	IEnumerator CheckCollider (){
		yield return new WaitForSeconds (0.1f);

		if (hit.collider == null && !GameManager.gameWin) {
			GameManager.gameWin = true;
			slepice.isKinematic = true;
			slepice.velocity = new Vector2 (0, 0);
			activateWeapon.ActivateWeapon (8);
			yield return new WaitForSeconds (1f);
			cleared.Move ();
			// The win records "l<build index>Done" for the scene it runs in.
			PlayerPrefs.SetString ("l" + SceneManager.GetActiveScene ().buildIndex + "Done", "ok");
		}
	}
}
