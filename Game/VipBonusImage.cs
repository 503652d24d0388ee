/*
 * Enables the Image on Awake and shows vip when GameData reports VIP status or a VIP session,
 * otherwise noVip.
 */
using UnityEngine ;
using UnityEngine.UI;

public class VipBonusImage : MonoBehaviour
{
	
	public Sprite vip ;
	public Sprite noVip ;
	
	// Use this for initialization
	void Awake ()
	{
		this.gameObject.GetComponent<Image> ().enabled = true;
		if (GameData.IsVIP() || GameData.IsVIPSession()) {
			this.gameObject.GetComponent<Image> ().sprite = vip;
		} else {
			this.gameObject.GetComponent<Image> ().sprite = noVip;
		}

	}
	
}
