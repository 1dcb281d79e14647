/*
 * Works as a clickable level meter whose children are its bars. Each click flashes the image,
 * lights one more child from the bottom, or clears all of them after the last, and then asks
 * RadioCheck to test the combination.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
public class Radio : MonoBehaviour, IPointerClickHandler
{
    //场景物体用于受两侧影响的物体
    public RadioCheck check { get; set; }
    /// <summary>
    /// After each click it equals the number of children left active.
    /// </summary>
    public int activeCount { get; set; }

    void ClickButton()
    {
        if(check.finish)
        {
            return;
        }

        Image ima = GetComponent<Image>();
        ima.DOFade(1, 0.1f).OnComplete(() => { ima.color = Color.clear; });

        activeCount = 0;

        // The highest active index plus one is taken before everything is switched off. With 3
        // children and 2 active, this gives 2, so children 0 to 2 are lit again and the count
        // becomes 3.
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).gameObject.activeInHierarchy)
            {
                activeCount = i + 1;
            }
            transform.GetChild(i).gameObject.SetActive(false);
        }

        if (activeCount == 0)
        {
            transform.GetChild(0).gameObject.SetActive(true);
        }
        else if (activeCount > 0 && activeCount < transform.childCount)
        {
            for (int i = 0; i <= activeCount; i++)
            {
                transform.GetChild(i).gameObject.SetActive(true);
            }
        }
        // When the count has reached the child count, nothing is relit above and the meter resets
        // to 0.
        activeCount = activeCount < transform.childCount ? activeCount + 1 : 0;

        check.CheckIfCorrect();
    }

    /// <summary>
    /// 当点击后执行
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerClick(PointerEventData eventData)
    {
        ClickButton();
    }
}
