/*
 * On click, squashes this object's width to zero, then activates the open panel, destroys close
 * and grows changeObj's width from zero. When that finishes, this object is either destroyed or
 * reset and hidden, depending on destoryRaw.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class RollBack : MonoBehaviour, IPointerClickHandler
{
    //自身scale.x 0.2
    public GameObject changeObj;                                    //更改的物体，动画完成时true否则false
    public GameObject open;                                         //打开的面板
    public GameObject close;                                        //关闭的物体
    public bool destoryRaw = true;                                  //销毁组件在挂载物体还是自身
    private bool finish;

    public void OnPointerClick(PointerEventData eventData)
    {
        // The guard only blocks clicks once the first tween has completed and set finish.
        if (finish)
            return;
        this.transform.DOScaleX(0, 0.4f).OnComplete(() =>
        {
            finish = true;
            open.SetActive(true);
            Destroy(close);
            changeObj.SetActive(true);
            changeObj.transform.localScale = new Vector3(0, changeObj.transform.localScale.y, 1);
            changeObj.transform.DOScaleX(1, 0.4f).OnComplete(() =>
            {
                if (destoryRaw)
                    Destroy(this.gameObject);
                else
                {
                    // The scale is restored before hiding, so the object appears at full size if
                    // it is activated again.
                    this.transform.localScale = Vector3.one;
                    this.gameObject.SetActive(false);
                }
            });
        });
    }
}
