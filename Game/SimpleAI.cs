using UnityEngine;

public class SimpleAI : MonoBehaviour {
	
	private UnityEngine.AI.NavMeshAgent _aiAgent;
	public GameObject destination ;
	// Use this for initialization
	void Start () {
	
	_aiAgent = GetComponent<UnityEngine.AI.NavMeshAgent>();
	}
	
/// <summary>
/// Nothing here calls this; TriggerMoveAI invokes it by name through SendMessage, so keep the name.
/// </summary>
void MoveNow()
	{
		Debug.Log("Moving Now");
		_aiAgent.SetDestination(destination.transform.position);
	}
	// Update is called once per frame
	void Update () {
		
	}
}
