/*
 * Runs a combination lock whose dials are the Text objects in Keys. Each dial gets
 * ClickToChangeNum, or ClickToChangeText with the ChangeText options. After a change, UpdateNowKey
 * joins the dial texts. On a match with met steps, it records a step and can unload pages and load
 * a scene. It also destroys or activates pageRoot children, saves their paths through GameSave,
 * runs ShowAndHide and locks the dials. RotatePanel moves a dial's panel to rotatePanelY before
 * changing its text and rechecking.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class NumKeyDoor : MonoBehaviour
{
	public List<GameObject> Keys;
	public List<Text> keys2;
	public List<Transform> keysPanels;
	public Transform rotatePanelY;
	public bool NotNums;
	public string CorrectKey = string.Empty;
	public List<string> Step_Need;
	public List<string> ChangeText;
	public string Step_Add = string.Empty;
	public string SceneName=string.Empty;

	public List<GameObject> OpenTargets;
	public List<GameObject> CloseTargets;
	public List<string> Paths_Close;
	public List<string> closePath;
	public List<string> Paths_Open;
	public List<string> openPath;

	public bool doFade=true;
	public bool doscale=false;
	public bool unloadScene;
	public List<string>destoryToolNames;

    bool finish;
	void Start ()
	{
		foreach (var item in Keys) {
			if (item == null)
				continue;
			if (!NotNums) {
				ClickToChangeNum.AddClickToChangeNum (item, this);
			} else {
				ClickToChangeText.AddClickToChangeText (item, this, ChangeText);
			}
		}
	}

	string NowKey = string.Empty;
	public void UpdateNowKey ()
	{
		SoundsManager.PlaySound_Key ();
		NowKey = string.Empty;
		for (int i = 0; i < Keys.Count; i++) {
			// Every Keys entry must carry a Text. For example, "3", "0" and "7" join to "307".
			NowKey += Keys [i].GetComponent<Text> ().text;
		}
		if (NowKey == CorrectKey) {
			SoundsManager.PlaySound_OpenDoor ();
			// Once finish is set, later matches go through Steps.CheckStep even when Step_Need is
			// empty.
			if (Step_Need.Count > 0||finish) {
				if (!Steps.CheckStep (Step_Need))
					return;
			}
            finish = true;
            if (!string.IsNullOrEmpty (Step_Add))
				Steps.AddStep (Step_Add);
			if (unloadScene) {
				// The loop starts at 1, so the first child of pageRoot stays active.
				for (int i = 1; i < PanelManager.pageRoot.childCount; i++) {
					PanelManager.pageRoot.GetChild (i).gameObject.SetActive (false);
				}
				PanelManager.GetInstance ().BackToMain.SetActive (false);
				var ctl = GetComponent<ClickToLoad> ();
				if (ctl != null)
					ctl.LoadScene ();
			}
			if (closePath.Count > 0) {
				foreach (var item in closePath) {
					var tr = PanelManager.pageRoot.Find (item);
					if (tr != null) {
						Destroy (tr.gameObject);
						// The removal is recorded in GameSave by the object's full hierarchy path.
						GameSave.instance.SaveDeletePath (GameSave.GetEntirePath(tr));
					}
				}
			}
			if (openPath.Count > 0) {
				foreach (var item in openPath) {
					var tr = PanelManager.pageRoot.Find (item);
					if (tr != null) {
						tr.gameObject.SetActive (true);
					}
					GameSave.instance.SaveOpenPath (GameSave.GetEntirePath(tr));
				}
			}
			ShowAndHide.ShowHide (SceneName, Paths_Close, Paths_Open, OpenTargets, CloseTargets, doFade, doscale, destoryToolNames);
			for (int i = 0; i < Keys.Count; i++) {
				Keys [i].GetComponent<Text> ().raycastTarget = false;
			}
		}
	}
	public void RotatePanel (GameObject k)
	{
		var text = k.GetComponent<Text> ();
		if (text != null) {
			text.raycastTarget = false;
			// Keys, keysPanels and keys2 are paired by index.
			int index = Keys.IndexOf (k);
			if (index >= 0) {
				var rotatingTar = keysPanels [index];
				rotatingTar.DOKill ();
				var rawPos = rotatingTar.position;
				// The dial's raycasts stay off until the panel arrives. Then both the dial and its
				// keys2 twin change text, the panel returns to rawPos and the combination is
				// rechecked.
				rotatingTar.DOMoveY (rotatePanelY.position.y, 0.2f).SetEase (Ease.Linear).OnKill (() => {
					ClickToChangeNum.ChangText (k.transform);
					ClickToChangeNum.ChangText (keys2 [index].transform);
					rotatingTar.position = rawPos;
					text.raycastTarget = true;
					UpdateNowKey ();
				});
			}
		}
	}
}
