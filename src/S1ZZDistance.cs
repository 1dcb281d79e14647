/*
 * Gives static access to scene markers set in Awake: the y gap from tr1 to tr2 is the drop per
 * weight unit, and zeroY is the lowest holder y.
 */
using UnityEngine;

public class S1ZZDistance : MonoBehaviour {
    public Transform tr1;
    public Transform tr2;
    public Transform zeroY;
    public static S1ZZDistance instance;
    void Awake()
    {
        instance = this;
    }
    public static float GetDistance()
    {
        return instance.tr1.position.y - instance.tr2.position.y;
    }
    public static float GetMinY()
    {
        return instance.zeroY.position.y;
    }
}
