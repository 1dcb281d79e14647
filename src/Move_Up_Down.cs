/*
 * Bobs the object by upDistance along Y, or along X with isX, in a Yoyo loop after delayTime. It
 * then destroys the object unless stayNotDestroy is set. With needToClick the image is made
 * clickable and waits for a click.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Move_Up_Down : MonoBehaviour,IPointerClickHandler
{

	/// <summary>
	/// Each click schedules another move, even when needToClick is false.
	/// </summary>
	public void OnPointerClick (PointerEventData eventData)
	{
		Invoke ("Move", delayTime);
	}

	public float upDistance=1;
	public float moveTime=0.4f;
	public int times=4;
	public Ease easeType = Ease.OutBack;
	public float delayTime = 0.2f;
	public bool needToClick;
	public bool isX;
	public bool stayNotDestroy;
	void Start ()
	{
		if (!needToClick) {
			Invoke ("Move", delayTime);
		} else {
			this.GetComponent<Image> ().raycastTarget = true;
		}
	}
	void MoveUpDown ()
	{
		// With the defaults, four Yoyo loops of 0.4s take 1.6s and end at the start position.
		transform.DOMoveY (transform.position.y + upDistance, moveTime).SetEase (easeType).SetLoops (times, LoopType.Yoyo).OnKill (() => {
			if (!stayNotDestroy)
				Destroy (this.gameObject);
		});
	}
	void MoveLR ()
	{
		transform.DOMoveX (transform.position.x + upDistance, moveTime).SetEase (easeType).SetLoops (times, LoopType.Yoyo).OnKill (() => {
			if (!stayNotDestroy)
				Destroy (this.gameObject);
		});
	}
	void Move(){
		if (!isX) {
			MoveUpDown ();
		} else {
			MoveLR ();
		}
	}
}
