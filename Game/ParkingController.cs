/*
 * Reports parking state to the scene's GameManager: while the collider named colliderName stays
 * inside this trigger, OnPark gets message on every physics step, and leaving sends OnNotPark.
 */
using UnityEngine;

public class ParkingController : MonoBehaviour
{
	GameManager gameManager;
	public string message ;
	public string colliderName ;
	// Use this for initialization
	void Start ()
	{
		Debug.LogError("====ParkingController======" +this.name);
		gameManager = FindObjectOfType(typeof(GameManager)) as GameManager;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	void OnTriggerStay(Collider col)
	{
		// Matches by object name rather than tag, so renaming that collider stops all reports.
		if(col.name == colliderName)
		{
			gameManager.OnPark(message);
		}
	}

	void OnTriggerExit(Collider col)
	{
		if(col.name == colliderName)
		{
			gameManager.OnNotPark(message);
		}
	}
}
