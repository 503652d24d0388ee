/*
 * Handles the player's physics contacts: hitting an Obstacle-tagged object fails the level by
 * crash, and entering a SavePoint-tagged trigger saves it through GameData and spawns the PickUp
 * resource.
 */
using UnityEngine;

public class PlayerCollision : MonoBehaviour
{
	
	void OnCollisionEnter(Collision collision)
	{
		Debug.LogError("=====PlayerCollision PlayerCollision========" +collision.transform.tag);

		if(collision.transform.tag == "Obstacle")
		{
			GameManager.instance.LevelFailedByCrash();
		}

	}

	void OnTriggerEnter(Collider collision)
	{
		Debug.LogError("=====PlayerCollision OnTriggerEnter========" +collision.transform.tag);
		
		if(collision.transform.tag == "SavePoint")
		{
			Debug.Log("SavePoint Saved");
			GameData.SetSavePointData(collision.gameObject);
			
			GameData.SetCanSavePlayerTo("true");
			// Deactivating the point keeps it from saving a second time.
			collision.gameObject.SetActive(false);
			Instantiate(Resources.Load("PickUp"));
		}
	}
}
