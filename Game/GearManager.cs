using UnityEngine;

/// <summary>
/// Holds the gear the player picked; 1 is the gear the pedal sound works in.
/// </summary>
public class GearManager : MonoBehaviour {
	public static int gearisIn;

	public void ChangeGear(int gear){
		gearisIn = gear;
	}
}
