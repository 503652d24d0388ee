/*
 * Drives a single pop-up dialog. The public SetMessage first picks which buttons are visible: the
 * OK group, the Yes/No group or Retry. It then fills the title and three description texts for the
 * chosen message, attaches the Yes or Retry action and scales the pop-up up with iTween.
 * OnClosePopUP scales it back to zero, hides ads through JAllCalls and may play a click sound. The
 * button handlers forward to the Menu shop, the watch-for-reward flow, sharing or a reward video.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUpManager : MonoBehaviour {
	/// <summary>
	/// Set in Awake, so the most recently awakened pop-up is the one other scripts reach.
	/// </summary>
	public static PopUpManager instance;
	public enum TypeOfButton
	{
		ok,
			yesNo,
			retry
	}
	/// <summary>
	/// Selects the texts and which action, if any, the Yes or Retry button runs.
	/// </summary>
	public enum TypeOfMessage{
		levelisUnlock_Succ,
		playerIsUnlock_Succ,
		insufficentCoins,
		GetCoins_Succ,
		GetGems_Succ,
		pleaseWait,
		unlockAllLevelPurchased,
		unlockAllPlayerPurchased,
		purchasedCoins,
		noAdsPurchased,
		insufficentGems,
		facebookloginSucc,
		googleloginsucc,
		youtubsubsSucc,
		inAppDealAvailable
	}
	public GameObject okGroup;
	public GameObject yesNoGroup;

	public Text titleTxt;
	public Text destTTxt;
	public Text destMTxt;
	public Text destBTxt;

	public Button okBtn;
	public Button yesBtn;
	public Button noBtn;
	public Button retryBtn;

	void Awake(){
		instance = this;
	}

	/// <summary>
	/// The out parameters alias the fields passed in by the caller, so each field is assigned to
	/// itself and the text writes reach the serialized Text components.
	/// </summary>
	void SetMessage(out Text title,out Text desT,out Text desM,out Text desB,TypeOfMessage tm){
		title = titleTxt;
		desT = destTTxt;
		desB = destBTxt;
		desM = destMTxt;
		// Earlier Yes and Retry actions are removed first so they cannot pile up across messages;
		// listeners on OK and No are left as set up in the scene.
		yesBtn.onClick.RemoveAllListeners ();
		retryBtn.onClick.RemoveAllListeners ();
		// Yes and No are shown only with the yesNo group that the public SetMessage has picked.
		yesBtn.gameObject.SetActive (yesNoGroup.activeSelf);
		noBtn.gameObject.SetActive (yesNoGroup.activeSelf);
		// Cases that add no listener leave Yes and Retry without an action, for example
		// levelisUnlock_Succ shown with yesNo.
		switch (tm) {
		case TypeOfMessage.levelisUnlock_Succ:
			title.text = "真了不起";
			desM.text = "你刚解锁了一个新关卡";
			desT.text = "恭喜!";
			desB.text = string.Empty;
			break;
		case TypeOfMessage.playerIsUnlock_Succ:
			title.text = "厉害了大兄弟";
			desM.text = "你刚解锁了一辆新车";
			desT.text = "恭喜恭喜!";
			desB.text = "真是富家子弟！";
			break;
		case TypeOfMessage.insufficentCoins:
			title.text = "哎呀我滴妈呀!";
			desM.text = "兄弟你金币不太够啊";
			desT.text = "";
			desB.text = "";
			break;
		case TypeOfMessage.GetCoins_Succ:
			title.text = "真了不起";
			desM.text = "你刚获得了一些金币奖励";
			desT.text = "恭喜!";
			desB.text = "你想要获得更多免费金币吗 ?";
			yesBtn.onClick.AddListener (() => {
				OnShare();
			});
			break;
		case TypeOfMessage.GetGems_Succ:
			title.text = "真了不起";
			desM.text = "你刚获得了一些宝石奖励";
			desT.text = "恭喜!";
			desB.text = "你想要获得更多免费宝石吗 ?";
			yesBtn.onClick.AddListener (() => {
				OnShare();
			});
			break;
		// Retry here opens the shop through OnStore, which also closes the pop-up.
		case TypeOfMessage.pleaseWait:
			title.text = "加载中";
			desM.text = "如果视频未加载,请点击重试\n";
			desT.text = "请稍候!";
			desB.text = string.Empty;
			retryBtn.onClick.AddListener (() => {
				OnStore ();
			});
			break;
		case TypeOfMessage.unlockAllLevelPurchased:
			title.text = "真了不起";
			desM.text = "你刚解锁了全部的关卡";
			desT.text = "恭喜!";
			desB.text = "感谢您的购买";
			break;
		case TypeOfMessage.unlockAllPlayerPurchased:
			title.text = "真了不起";
			desM.text = "你刚解锁了全部车辆";
			desT.text = "恭喜!";
			desB.text = "感谢您的购买";
			break;
		case TypeOfMessage.purchasedCoins:
			title.text = "真了不起";
			desM.text = "成功获得金币";
			desT.text = "恭喜!";
			desB.text = "感谢您的购买";
			break;
		case TypeOfMessage.noAdsPurchased:
			title.text = "真了不起";
			desM.text = "成功购买无广告模式";
			desT.text = "恭喜!";
			desB.text = "感谢您的购买";
			break;
		case TypeOfMessage.insufficentGems:
			title.text = "哎呀!";
			desM.text = "你没有足够的宝石";
			desT.text = "宝石不足!";
			desB.text = "你想要获得一些免费的宝石吗,或者购买一些 ?";
			yesBtn.onClick.AddListener (() => {
				OnWatchToGetCoins();
			});
			break;
		// Yes reaches the same Menu.OnWatchToGetCoins call as the insufficient-gems case, through
		// OnWatchToGetGmes.
		case TypeOfMessage.facebookloginSucc:
			title.text = "真了不起";
			desM.text = "首次登陆,你获得了250个金币的奖励";
			desT.text = "恭喜!";
			desB.text = string.Empty;
			yesBtn.onClick.AddListener (() => {
				OnWatchToGetGmes();
			});
			break;
		case TypeOfMessage.googleloginsucc:
			title.text = "真了不起";
			desM.text = "首次登陆,你获得了250个金币的奖励";
			desT.text = "恭喜!";
			desB.text = string.Empty;
			yesBtn.onClick.AddListener (() => {
				ShowRewardVideo();
			});
			break;
		case TypeOfMessage.youtubsubsSucc:
			title.text = "真了不起";
			desM.text = "你刚刚订阅成功,获得了1,000金币的奖励";
			desT.text = "恭喜!";
			desB.text = string.Empty;
			yesBtn.onClick.AddListener (() => {
				OnStore();
			});
			break;
		case TypeOfMessage.inAppDealAvailable:
			title.text = "安全提示";
			desT.text = "";
			desM.text = "切勿疲劳驾驶，注意休息";
			desB.text = string.Empty;
			break;
		}
	}

	/// <summary>
	/// Both watch handlers call the same Menu method and then close the pop-up.
	/// </summary>
	void OnWatchToGetGmes(){
		if(Menu.instance){
			Menu.instance.OnWatchToGetCoins();
		}
		OnClosePopUP ();
	}
	void OnWatchToGetCoins(){
		if(Menu.instance){
			Menu.instance.OnWatchToGetCoins();
		}
		OnClosePopUP ();
	}

	/// <summary>
	/// Unlike the other actions, sharing leaves the pop-up open.
	/// </summary>
	void OnShare(){
        if (JAllCalls.instance)
        {
            JAllCalls.instance.Share();
        }
	}

	void OnStore(){
		Debug.Log ("PopUp Store");
		if(Menu.instance){
			Menu.instance.OnShop ();
		}
		OnClosePopUP ();
	}

	/// <summary>
	/// All three button controls are hidden first, so exactly one of them is shown after the
	/// switch.
	/// </summary>
	public void SetMessage(TypeOfButton tB,TypeOfMessage tm){
        Debug.LogError("=====SetMessage========");
		okGroup.SetActive (false);
		yesNoGroup.SetActive (false);
		retryBtn.gameObject.SetActive (false);
		switch (tB) {
		case TypeOfButton.ok:
			okGroup.SetActive (true);
			break;
		case TypeOfButton.yesNo:
			yesNoGroup.SetActive (true);
			break;
		case TypeOfButton.retry:
			retryBtn.gameObject.SetActive (true);
			break;
		}
		// Must run after the button groups are set, because it shows Yes and No by the group and
		// replaces the listeners.
		SetMessage (out titleTxt, out destTTxt, out destMTxt, out destBTxt, tm);
		// Grows the pop-up to full size over 0.45 seconds, which assumes it was hidden at scale
		// zero.
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0.45, "delay", 0, "easetype", iTween.EaseType.easeOutSine));
	}

	/// <summary>
	/// With time paused, the scale is set to zero at once so the pop-up disappears without
	/// depending on the tween.
	/// </summary>
	public void OnClosePopUP(){
		if (Time.timeScale == 0) {
			gameObject.transform.localScale = Vector3.zero;
		}
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.45, "delay", 0, "easetype", iTween.EaseType.easeOutSine));
		HideAllAds ();
		// The sound plays only when the stored value is exactly "On"; each close spawns a new
		// ButtonClick object.
		if (PlayerPrefs.GetString ("Sound") == "On") {
			Instantiate (Resources.Load ("ButtonClick"));
		}
	}

	void HideAllAds(){
		if (JAllCalls.instance) {
			JAllCalls.instance.HideAll ();
		}
	}

	/// <summary>
	/// Routes the reward request through JAllCalls and leaves the pop-up open.
	/// </summary>
	public void ShowRewardVideo(){
		if (JAllCalls.instance) {
			JAllCalls.instance.GiveRewards ();
		}
	}
	void Start () {
	}


	void Update () {
	
	}
	/// <summary>
	/// Each of these handlers forwards to one action; for example, every OnCloseButton variant
	/// closes the pop-up.
	/// </summary>
	void OnWatchCoinsButton()
	{
		OnWatchToGetCoins ();
	}
	void OnCloseButtonA()
	{
		OnClosePopUP ();
	}
	void OnCloseButtonB()
	{
		OnClosePopUP ();
	}
	void OnCloseButtonC()
	{
		OnClosePopUP ();
	}
	void OnWatchGemsButton()
	{
		OnWatchToGetGmes ();
	}
	void OnStoreButtonA()
	{
		OnStore ();
	}
	void OnStoreButtonB()
	{
		OnStore ();
	}
	void OnShareButtonA()
	{
		OnShare ();
	}
	void OnShareButtonB()
	{
		OnShare ();
	}
	void OnRewardVideoButton()
	{
		ShowRewardVideo ();
	}
	void OnStoreButtonC()
	{
		OnStore ();
	}
	void OnCloseButtonD()
	{
		OnClosePopUP ();
	}
	void OnCloseButtonE()
	{
		OnClosePopUP ();
	}
	void OnCloseButtonF()
	{
		OnClosePopUP ();
	}
	void OnStoreButtonD()
	{
		OnStore ();
	}

}
