/*
 * Every 5 seconds, shows or hides its own game object to follow UnityAD.adReady, so the video
 * button appears only while an ad is loaded.
 */
using UnityEngine;

//根据情况显示unity监测的视频广告有无填充而显示
public class VideoButtonShow : MonoBehaviour
{
    void Start()
    {
        InvokeRepeating("CheckReadyOrNot",1,5);
    }
    void CheckReadyOrNot()
    {
        if (UnityAD.adReady)
        {
            if (!this.gameObject.activeInHierarchy)
            {
                this.gameObject.SetActive(true);
            }
        }
        else
        {
            if (this.gameObject.activeInHierarchy)
            {
                this.gameObject.SetActive(false);
            }
        }
    }
}
