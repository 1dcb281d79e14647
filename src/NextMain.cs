/*
 * Sways the object right of its starting X by 0 to 0.1 units (PingPong to 0.5, divided by 5),
 * keeping Y fixed.
 */
using UnityEngine;

public class NextMain : MonoBehaviour
{
    private float x,y;
  void Start()
    {
        x = this.transform.position.x;
        y = this.transform.position.y;
    }
  void  Update()
    {
        this.transform.position = new Vector3(x + Mathf.PingPong(Time.time, 0.5f) / 5, y, this.transform.position.z);
    }
}
