/*
 * Shows a single shared spinning, blinking loading indicator. The static ShowRotate and HideRotate
 * create and destroy it under Canvas/Panel. The instance spins its first child and hides itself 30
 * seconds after the latest show.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;


public class DoRotate : MonoBehaviour
{
    private Transform tr;
    private Tweener blink;
    private static float endTime;

    void OnEnable ()
    {
        tr = transform.GetChild(0);
        tr.GetComponent<Image>().color = Color.white;
        // The child's colour goes from white to clear each second, looping until OnDisable kills
        // the tween.
        blink = tr.GetComponent<Image>().DOColor(Color.clear, 1).SetLoops(-1);
	}
	
	// Update is called once per frame
	void Update ()
    {

        // The angle comes from Time.time at 50 degrees per second, one full turn every 7.2
        // seconds.
        tr.rotation = Quaternion.Euler(new Vector3(0,0,Time.time*50));

        if(showing && Time.time-endTime > 30)
        {
            HideRotate();
        }
	}

    private static bool showing = false;
    private static GameObject rotating;
    public static void ShowRotate()
    {
        if (showing)
            return;
        // After HideRotate destroys it, Unity's null check makes the next ShowRotate build a fresh
        // instance.
        if(rotating == null)
        {
            rotating = GameObject.Instantiate(Resources.Load<GameObject>("Rotating"), GameObject.Find("Canvas/Panel").transform, false);
        }
        rotating.SetActive(true);
        rotating.name = "Rotating";
        showing = true;
        endTime = Time.time;

    }
    public static void HideRotate()
    {
        if (rotating == null)
        {
            return;
        }
        GameObject.Destroy(rotating);
        showing = false;
    }
    void OnDisable()
    {
        blink.Kill();
    }
}
