/*
 * Drives a level's hint viewer. Pressing the attached button first checks whether the current hint
 * is unlocked; if it is not, the check spends 5 coins from the Counts pref, and if coins run short
 * it falls back to the hint shop. The panel prefab is loaded once, and its child buttons are wired
 * on first open. After that, activeTipsID indexes both the sprite path and the text key, and every
 * page change goes through CheckPermission, then UpdateTipsContent and ShowAndHideNextLast, so the
 * arrows, picture, text and page counter stay in step. totalPage comes from counting the level's
 * hint sprites at start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

//操作一关的提示界面按钮的逻辑控制脚本
public class Tips : MonoBehaviour
{
    /// <summary>
    /// These references into the loaded panel stay null until the first ShowTipsPanel, so the
    /// paging methods rely on the panel having been opened.
    /// </summary>
    private GameObject tipsPanel;
    private GameObject panel;
    private GameObject btn_Last;
    private GameObject btn_Next;
    private GameObject btn_Close;
    private Image ima_Tips;
	private Text text_Tips;
    private Text text_TipsPage;

    private Transform tr;//存Transform减少使用GameObject时GetComponent的代码复杂度
    /// <summary>
    /// Zero-based index of the hint shown. Sprite names use it directly (T0, T1), while text keys
    /// and the page label use it plus one.
    /// </summary>
    private int activeTipsID;
    private int totalPage;//一个game总共有多少个提示
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(() => {
			ClickTheTipsButton();
		});
		// Counting the sprites under Resources/Tips<level> gives the page total: three sprites
		// give totalPage 3, so valid ids are 0 to 2. The unload afterwards releases sprites that
		// were loaded only to be counted.
		totalPage = Resources.LoadAll<Sprite>("Tips"+GameStart.level).Length;
		Resources.UnloadUnusedAssets();
    }

	//点击提示按钮：预制体已经被加载--》显示提示界面，否则先加载预制体然后显示
	public void ClickTheTipsButton(){
		SoundsManager.PLaySound_Bubble();
		// Opening uses the same unlock check as paging, so the first hint can cost coins before
		// anything is shown.
		if(CheckPermission(activeTipsID)){
			ShowTipsPanel();
		}
	}

	private void ShowTipsPanel(){
		// The prefab is loaded under tipsRoot and its buttons are wired on the first open only;
		// later opens reuse it, so listeners are never added twice.
		if(tipsPanel==null){
			tipsPanel =PanelManager.GetInstance().Load(string.Empty,"TipsPanel",PanelManager.GetInstance().tipsRoot);//地址已经写死，如果预制体名字改变，这里要改变
			btn_Last = tipsPanel.transform.Find("Last").gameObject;
			btn_Next = tipsPanel.transform.Find("Next").gameObject;
			btn_Close = tipsPanel.transform.Find("Close").gameObject;
			ima_Tips = tipsPanel.transform.Find("TipsPic").GetComponent<Image>();
			text_Tips = tipsPanel.transform.Find("TipsText").GetComponent<Text>();
			text_TipsPage = tipsPanel.transform.Find("PageText").GetComponent<Text>();
			text_Tips.font = Resources.Load<Font>("AaWanWan");
			btn_Last.GetComponent<Button>().onClick.AddListener(() => {
				ClickLastTipsButton();
			});
			btn_Next.GetComponent<Button>().onClick.AddListener(() => {
				ClickNextTipsButton();
			});
			btn_Close.GetComponent<Button>().onClick.AddListener(() => {
				CloseTipsPanel();
			});
		}
		ShowAndHideNextLast();
		// The picture and text are seeded only while empty, and UpdateTipsContent below reloads
		// both for activeTipsID anyway.
		if(ima_Tips.sprite==null){
			ima_Tips.sprite = Resources.Load<Sprite>("Tips"+GameStart.level+"/T"+activeTipsID);
		}
		if(text_Tips.text==string.Empty){
			// The key combines level, one-based hint number and system language, so a missing
			// translation is only logged and nothing throws.
			string total = new TipsInfo(GameStart.level,activeTipsID+1,Application.systemLanguage).total;
			if(ReadXml.tipsAll.ContainsKey(total)){
				text_Tips.text = ReadXml.tipsAll[total];
			}else{
				Debug.Log("not exist key");
			}
		}
		UpdateTipsContent();
		UIDO.UpdateGoldText();
		PanelManager.GetInstance().tipsRoot.gameObject.SetActive(true);
		// The root is activated before the tween starts, so the pop-in from zero scale with
		// OutBack is visible.
		tipsPanel.transform.localScale = Vector3.zero;
		tipsPanel.transform.DOScale(1,0.6f).SetEase(Ease.OutBack);
	}

	//关闭提示界面
	private void CloseTipsPanel(){
		if(tipsPanel!=null){
			// The root is hidden only when the shrink completes, so the panel animates out before
			// vanishing.
			tipsPanel.transform.DOScale(0,0.4f).OnComplete(()=>{
				PanelManager.GetInstance().tipsRoot.gameObject.SetActive(false);})
				.SetEase(Ease.InBack);
		}
	}

	//点击下一条提示按钮
	private void ClickNextTipsButton(){
		// The index advances only if the next hint is unlocked or paid for now. On failure the
		// viewer closes, the shop opens, and the id stays put.
		if(CheckPermission(activeTipsID+1)){
			activeTipsID++;
			UpdateTipsContent();
		}
		ShowAndHideNextLast();
	}

	//点击上一条提示按钮
	private void ClickLastTipsButton(){
		// ShowAndHideNextLast hides the Last button at id 0, which keeps this decrement from
		// reaching a negative index.
		activeTipsID--;
		UpdateTipsContent();
		ShowAndHideNextLast();
	}

	//更新所有显示内容
	private void UpdateTipsContent(){
		//图片显示
		ima_Tips.sprite = Resources.Load<Sprite>("Tips"+GameStart.level+"/T"+activeTipsID);
		string total = new TipsInfo(GameStart.level,activeTipsID+1,Application.systemLanguage).total;
		if(ReadXml.tipsAll.ContainsKey(total)){
			text_Tips.text = ReadXml.tipsAll[total];
		}else{
			Debug.Log("not exist key__"+total);
		}
		// The page label is one-based, so id 1 of 3 shows "2/3".
		text_TipsPage.text = (activeTipsID+1)+"/"+totalPage;
	}

	//显示或者隐藏下一条和上一条
	private void ShowAndHideNextLast(){
		// Last is hidden on the first hint and Next on the last one; with totalPage 1, both are
		// hidden.
		if(activeTipsID==0){
			btn_Last.SetActive(false);
		}else{
			btn_Last.SetActive(true);
		}

		if(activeTipsID==totalPage-1){
			btn_Next.SetActive(false);
		}else{
			btn_Next.SetActive(true);
		}
	}

	//检查是否有权限查看更新提示
	private bool CheckPermission(int id){
		// Access is granted when either this hint's own key or the level-wide key holds 6.
		string key = "TipsG"+GameStart.level+"T"+id;
		if(PlayerPrefs.GetInt(key)==6 || PlayerPrefs.GetInt("TipsG"+GameStart.level)==6){
			return true;
		}else{
			// Otherwise 5 coins are spent: 12 coins become 7, and the hint key is set and passed
			// to SaveBuy, which ClearData later restores.
			if(PlayerPrefs.GetInt("Counts")>=5){
				PlayerPrefs.SetInt("Counts",PlayerPrefs.GetInt("Counts")- 5);
				PlayerPrefs.SetInt(key,6);
				SaveBuy.instance.Save(key);
				UIDO.UpdateGoldText();
				return true;
			}else{
				// With too few coins, the viewer closes and the shop opens, and the false result
				// leaves activeTipsID unchanged.
				CloseTipsPanel();
				ShowBuyTipsPanel();
				return false;
			}
		}
	}

	//购买
	private void BuyTips(){
		DoRotate.ShowRotate();
		PurchaseProcess.BuyGolds();
	}

	private void ShowBuyTipsPanel(){
		SoundsManager.PlaySound_OpenTool();
		PanelManager.GetInstance().shopRoot.gameObject.SetActive(true);
		// An existing shop under shopRoot is reused; otherwise it is loaded and its two purchase
		// buttons are wired once.
		tr = PanelManager.GetInstance().shopRoot.Find("TipsShop");
		if(tr==null){
			GameObject go = PanelManager.GetInstance().Load(string.Empty,"TipsShop",PanelManager.GetInstance().shopRoot);
			tr = go.transform;
			tr.Find("Panel/Image_you/BuyLevelTips").GetComponent<Button>().onClick.AddListener(()=>{
				BuyTips();
			});

			tr.Find("Panel/Image_you/BuyAllTips").GetComponent<Button>().onClick.AddListener(()=>{
				PurchaseProcess.BuyAllTips();
			});
		}

		tr.gameObject.SetActive(true);
		tr.localScale = Vector3.zero;
		tr.DOScale(1,0.8f).SetEase(Ease.OutBack);			

	}
}
