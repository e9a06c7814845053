/*
 * Quits the application when Escape is pressed, checked during GUI events; other handlers are
 * empty.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	public GameObject player;
	
	void Start () {
	}
	
	void Update () {
	}
	
	
	
	void OnGUI () {
		
		if (Input.GetKeyDown(KeyCode.Escape)) 
			Application.Quit();
		
	}
	
	
	void HandleOnJump() 
	{	
		
	}
	
	void HandleOnFallen()
	{
	}
	
	public delegate void GameState();
}
