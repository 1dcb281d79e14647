/*
 * Rotates the image about Z by rotateAngle after delayTime, at Start or on click depending on
 * needToClick. Start-triggered rotation is skipped once the value 6 is stored in PlayerPrefs under
 * the object's name, which RotateThis writes.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class Move_Rotate_Auto : MonoBehaviour,IPointerClickHandler
{
	public void OnPointerClick (PointerEventData eventData)
	{
		if (needToClick) {
			Invoke ("RotateThis", delayTime);
		}
	}
	public float rotateAngle;
	public float rotateTime;
	public float delayTime;
	public bool needToClick;
	public int loopTimes;
	public LoopType loopType;
	public bool stay;
	public bool onlyOnce=true;
	public Ease ease = Ease.Linear;
	void Start ()
	{
		if (!needToClick) {
			if (PlayerPrefs.GetInt (this.name) != 6) {
				Invoke ("RotateThis", delayTime);
			}
		}
	}
	void RotateThis ()
	{
		// Clicks stay off during the rotation. FinishDo turns them back on only when onlyOnce is
		// false, and destroys the object unless stay is set.
		this.transform.GetComponent<Image> ().raycastTarget = false;
		// The target Z is the current angle plus rotateAngle: 30 plus 90 gives 120.
		transform.DORotate (new Vector3 (0, 0, transform.rotation.eulerAngles.z + rotateAngle), rotateTime).SetEase (ease).SetLoops (loopTimes, loopType).OnKill (FinishDo);
		PlayerPrefs.SetInt (this.name, 6);
	}
	void FinishDo ()
	{
		if (!onlyOnce)
			this.transform.GetComponent<Image> ().raycastTarget = true;
		if (!stay)
			Destroy (this.gameObject);
	}
}
