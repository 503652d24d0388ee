using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One level button of the level selection page: shows whether its level is open and, while it is
/// locked, how many videos are still needed.
/// </summary>
public class LevelButtons : MonoBehaviour {
	public int level;
	public GameObject lockObj;
	public Text watchCountTxt;

	void Start () {
		CheckLock ();
	}

	/// <summary>
	/// Uses mode 1, the mode Menu.OnLevelClick checks.
	/// </summary>
	public void CheckLock(){
		bool locked = !GameData.IsLevelUnlock (level, 1);
		lockObj.SetActive (locked);
		watchCountTxt.gameObject.SetActive (locked);
		if (locked) {
			watchCountTxt.text = (Menu.instance.levelWatchCount [level] - GameData.AlreadyWatchVideo (level, "Level")) + "X";
		}
	}

	public void OnClick(){
		Menu.instance.OnLevelClick (level, this);
	}
}
