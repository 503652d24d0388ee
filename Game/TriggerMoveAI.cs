using UnityEngine;

public class TriggerMoveAI : MonoBehaviour
{
	
	public GameObject[]  objToMove ;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	void OnTriggerEnter ( Collider  col   )
	{
		if(col.name.Contains("colBody"))
		{
			foreach(GameObject ob in objToMove)
			{
			
		// DontRequireReceiver lets objects without MoveNow be skipped without an error.
		ob.SendMessage ("MoveNow", SendMessageOptions.DontRequireReceiver)	;
				
			}
		}
	}
}
