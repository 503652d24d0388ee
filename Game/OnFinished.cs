/*
 * Calls GameManager's finish handler when an object tagged Player enters this trigger, but only if
 * the latest frame lasted over 0.01 seconds.
 */
using UnityEngine;

public class OnFinished : MonoBehaviour
{
	public float attackTimer;
	public float attackTime ;
	
	void OnTriggerEnter(Collider col)
	{
		Debug.LogError("=====OnTriggerEnter ========"+col.tag + "======="+col.transform.tag +((attackTime - attackTimer).ToString()));

		// attackTimer stays 0, so this tests Time.deltaTime: 0.016 at 60 fps passes, 0.008 at 120
		// fps does not.
		if(col.tag == "Player" &&  (attackTime - attackTimer) > 0.01 )
		{
			GameManager.instance.OnFinished();
		}
	}

	// Use this for initialization
	void Start ()
	{
		attackTimer = 0f;
		attackTime = Time.deltaTime;
	}

	// Update is called once per frame
	void Update ()
	{
		attackTime = Time.deltaTime;
	}
}
