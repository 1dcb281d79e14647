/*
 * Forces images to be clicked in list order. Start disables raycasts on every image except the
 * first and adds an OrderClick_Click that forwards clicks to NextOpen. NextOpen enables the next
 * image and, with destory, destroys the clicked one, sparing the last image when lastSpecial is
 * set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class OrderClick : MonoBehaviour {
	public List<Image>imas;
	public bool destory;
	public bool lastSpecial;
	void Start () {
		for (int i = 0; i < imas.Count; i++) {
			imas [i].raycastTarget = false;
			imas [i].gameObject.AddComponent<OrderClick_Click> ().Sets (this);
		}
		imas [0].raycastTarget = true;
	}
	public void NextOpen(Transform tr){
		// The loop stops before the last image, so clicking the last image enables nothing.
		// Earlier images stay clickable unless destroyed.
		for (int i = 0; i < imas.Count-1; i++) {
			if (tr.GetComponent<Image> () == imas [i]) {
				imas [i + 1].raycastTarget = true;
			}
		}

		if (destory) {
			if (tr.GetComponent<Image> () != imas [imas.Count - 1] || !lastSpecial) {
				Destroy (tr.gameObject);
			}
		}
	}
}
public class OrderClick_Click:MonoBehaviour,IPointerClickHandler{
	#region IPointerClickHandler impl

	public void OnPointerClick (PointerEventData eventData)
	{
		father.NextOpen (this.transform);
	}

	#endregion
	OrderClick father;
	public void Sets(OrderClick father){
		this.father = father;
	}
}
