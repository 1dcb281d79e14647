using UnityEngine;
using UnityEngine.Events;

//定时执行
public class EachSecondsDo : MonoBehaviour
{
    /// <summary>
    /// Called once after 3 seconds without a click or key, and again only after new input and 3
    /// more idle seconds.
    /// </summary>
    public static UnityAction DoSeconds3_NotDoing;

    /// <summary>
    /// Called every 75 seconds.
    /// </summary>
    public static UnityAction DoSeconds75;

    private float lastInput;
    private float last75;
    private bool idleDone;

    void Start()
    {
        lastInput = Time.time;
        last75 = Time.time;
    }

    void Update()
    {
        if (Input.anyKeyDown || Input.GetMouseButtonDown(0))
        {
            lastInput = Time.time;
            idleDone = false;
        }
        if (!idleDone && Time.time - lastInput >= 3)
        {
            idleDone = true;
            if (DoSeconds3_NotDoing != null)
                DoSeconds3_NotDoing();
        }
        if (Time.time - last75 >= 75)
        {
            last75 += 75;
            if (DoSeconds75 != null)
                DoSeconds75();
        }
    }

    //随场景销毁时放开本场景的回调
    void OnDestroy()
    {
        DoSeconds3_NotDoing = null;
        DoSeconds75 = null;
    }
}
