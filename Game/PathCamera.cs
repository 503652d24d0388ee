using UnityEngine;

public class PathCamera : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
		Debug.LogError("=====PathCamera Start========" +this.name);
		this.StartGame ();
	}

	public void StartGame()
	{
		GameManager gameM = FindObjectOfType(typeof(GameManager)) as GameManager;
		gameM.StartGame();
		// Removing its own object after starting means each instance starts the game once.
		Destroy(this.gameObject)	;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
