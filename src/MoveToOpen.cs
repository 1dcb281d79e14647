/*
 * Solves a swap puzzle. Start gives each moveTars entry a ClickToMove whose order is its index.
 * ClickATarget takes the clicks: a first click selects a tile, and clicking it again deselects it.
 * Clicking another tile within maxDistance tweens the two tiles into each other's positions and
 * swaps their order labels. nowOrder joins the labels in list order. When a swap's tween ends with
 * nowOrder equal to correctOrder, FinishTrans checks steps and shows or hides targets.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MoveToOpen : MonoBehaviour
{
	public List<string> stepsNeeds;
	public string stepsAdd;
	public List<GameObject> moveTars;
	public string correctOrder;
	[HideInInspector]
	public string nowOrder;
	public Color normalColor = Color.white;
	public Color choosingColor = Color.red;
	public List<GameObject> openTars;
	public List<GameObject> closeTars;
	public string sceneName;
	public List<string> openPaths;
	public List<string> closePaths;
	public bool doFade;
	public bool doScale=true;

	public List<string> destoryToolNames;
	void Start ()
	{
		for (int i = 0; i < moveTars.Count; i++) {
			ClickToMove.AddClickToMove (moveTars [i], this, i.ToString ());
		}
	}
	public float maxDistance = 1000;
	Transform choosingTar;
	/// <summary>
	/// Clicks are ignored while a swap tween runs and after the puzzle finishes.
	/// </summary>
	bool _on = true;
	public void ClickATarget (Transform tr)
	{
		if (!_on)
			return;
		if (choosingTar == null) {
			choosingTar = tr;
			tr.GetComponent<Image> ().color = choosingColor;
		} else {
			if (choosingTar == tr) {
				choosingTar = null;
				tr.GetComponent<Image> ().color = normalColor;
			} else {
				// A tile that is too far away is ignored, and the first selection stays active.
				if (Vector3.Distance (tr.position, choosingTar.position) > maxDistance) {
					Debug.Log (Vector3.Distance (tr.position, choosingTar.position) + " > maxDistance");
					return;
				}
				_on = false;
				Vector3 trPos = tr.position;
				Vector3 choosingPos = choosingTar.position;
				tr.GetComponent<Image> ().color = choosingColor;
				// The end of tr's tween re-enables clicks, resets both colours and checks the
				// solution. choosingTar is read here before it is cleared.
				tr.DOMove (choosingPos, 0.2f).OnKill (() => {
					_on = true;
					choosingTar.GetComponent<Image> ().color = normalColor;
					tr.GetComponent<Image>().color = normalColor;
					choosingTar = null;
					if (correctOrder == nowOrder) {
						FinishTrans ();
					}
				});
				choosingTar.DOMove (trPos, 0.2f);
				// Labels swap at once, so UpdateOrders below already sees the new order before the
				// tween ends.
				ChangeOrder (choosingTar, tr);
			}
		}
		UpdateOrders ();
	}
	void ChangeOrder (Transform t, Transform t2)
	{
		string str = t.GetComponent<ClickToMove> ().order;
		t.GetComponent<ClickToMove> ().order = t2.GetComponent<ClickToMove> ().order;
		t2.GetComponent<ClickToMove> ().order = str;
		SoundsManager.PlaySound_Key();
	}
	void UpdateOrders ()
	{
		nowOrder = string.Empty;
		foreach (var item in moveTars) {
			// Example: with labels 0, 1, 2, swapping the first two gives "102".
			nowOrder += item.GetComponent<ClickToMove> ().order;
		}
		Debug.Log(nowOrder);
	}
	void FinishTrans ()
	{
		SoundsManager.PlaySound_OpenDoor ();
		// If steps are unmet, this returns with _on still true, so tiles can be swapped again. The
		// door sound has already played.
		if (stepsNeeds.Count > 0) {
			if (!Steps.CheckStep (stepsNeeds)) {
				return;
			}
		}
		for (int i = 0; i < moveTars.Count; i++) {
			moveTars [i].GetComponent<Image> ().raycastTarget = false;
		}
		if (!string.IsNullOrEmpty (stepsAdd))
			Steps.AddStep (stepsAdd);
		ShowAndHide.ShowHide (sceneName, closePaths, openPaths, openTars, closeTars, doFade, doScale, destoryToolNames);
		_on = false;
	}
}
