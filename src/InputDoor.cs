/*
 * Collects key presses from clickable key objects into a string. Once that string equals
 * correctText and the required steps are met, it records a step and shows or hides targets through
 * ShowAndHide. Start pairs each key with the inputText entry at the same index and wires it
 * through ClickToInput. Those handlers call InputAKey, which builds nowKey, mirrors it to
 * showNowText and then runs CheckKeys. ClearInPut resets the input and makes the keys clickable
 * again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InputDoor : MonoBehaviour
{
	public List<GameObject> keys;
	public Button clearButton;
	public List<string> inputText;
	public string correctText = string.Empty;
	public Text showNowText;
	public int maxInputLength;
	public Color clearColor = Color.clear;
	public Color normalColor = Color.white;
	public Color choosingColor = Color.black;
	public bool canRepeat=true;
	public bool mustCorrectOrder;
	public bool rawColor;
	public bool useCollider;
	public List<string> steps_Need;
	public string steps_Add=string.Empty;
	public string sceneName = string.Empty;

	public List<GameObject> closeTars;
	public List<GameObject> openTars;
	public List<string> closePath;
	public List<string> openPath;
	public bool doFade;
	public bool doScale = true;
	public List<string> destoryToolNames;
	string nowKey = string.Empty;
	void Start ()
	{
		if (showNowText != null)
			showNowText.text = nowKey;
		// A zero or negative limit defaults to the answer's length: with correctText "1234", a
		// fifth free-order press resets the input.
		if (maxInputLength <= 0)
			maxInputLength = correctText.Length;
		for (int i = 0; i < keys.Count; i++)
		{
			// If inputText is shorter than keys, setup stops at the first key without a matching
			// entry, and later keys are left unwired.
			if (i >= inputText.Count)
			{
				Debug.Log ("InputText.Count Out Of Rang!!!!!");
				return;
			}
			var img = keys [i].GetComponent<Image> ();
			// With rawColor, each key's own image colour replaces normalColor before it is passed
			// on.
			if (rawColor)
				normalColor = img.color;
			if (useCollider)
				img.raycastTarget = false;
			ClickToInput.AddClickToInput (this, inputText [i], keys [i], normalColor, choosingColor);
		}
		if (clearButton != null) {
			clearButton.onClick.AddListener(ClearInPut);
		}
	}
	public bool finishStop = true;
	public void InputAKey (string str)
	{
		// In free order every press is appended, and input longer than the limit is dropped: with
		// limit 4, "1234" plus "5" becomes "12345" and then "".
		if (!mustCorrectOrder) {
			nowKey += str;
			if (nowKey.Length > maxInputLength)
				nowKey = string.Empty;
		} else {
			// In strict order a press is kept only if it is the next expected character. Otherwise
			// input restarts, keeping the press if it is the answer's first character: with "123",
			// input "12" plus "1" becomes "1".
			if (nowKey.Length >= correctText.Length || str != correctText.Substring (nowKey.Length, 1)) {
				nowKey = string.Empty;
				if (str == correctText.Substring (0, 1)) {
					nowKey = correctText.Substring (0, 1);
				}
			}
			else
				nowKey += str;
		}
		if (showNowText != null)
			showNowText.text = nowKey;
		CheckKeys ();
		SoundsManager.PlaySound_Key ();
	}
	public void ClearInPut ()
	{
		nowKey = string.Empty;
		if (showNowText != null)
			showNowText.text = string.Empty;
		foreach (var item in keys) {
			var img = item.GetComponent<Image> ();
			img.color = clearColor;
			img.raycastTarget = true;
		}
	}
	public void CheckKeys ()
	{
		if (correctText != nowKey) {
			Debug.Log (nowKey + " :  " + correctText);
			return;
		}
		// A correct entry made before the required steps are done is discarded and must be typed
		// again.
		if (steps_Need.Count > 0) {
			if (!Steps.CheckStep (steps_Need)) {
				nowKey = string.Empty;
				if (showNowText != null)
					showNowText.text = nowKey;
				return;
			}
		}
		if (!string.IsNullOrEmpty (steps_Add))
			Steps.AddStep (steps_Add);
		ShowAndHide.ShowHide (sceneName, closePath, openPath, openTars, closeTars, doFade, doScale, destoryToolNames);
		// After success, keys stop taking raycasts; ClearInPut turns them back on.
		if (finishStop) {
			foreach (var item in keys) {
				var img = item.GetComponent<Image> ();
				img.raycastTarget = false;
			}
		}
	}

	/// <summary>
	/// 设置为没有填充的颜色
	/// </summary>
	public void ClearButtonColor ()
	{
		// Unlike ClearInPut, keys without an Image are skipped here.
		foreach (var item in keys) {
			var img = item.GetComponent<Image> ();
			if (img != null)
				img.color = Color.clear;
		}
	}
}
