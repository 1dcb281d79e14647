using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;


public class DoRotate : MonoBehaviour
{
    private Transform tr;
    private Tweener c;
    private static float endTime;

    void OnEnable ()
    {
        tr = transform.GetChild(0);
        tr.GetComponent<Image>().color = Color.white;
        c = tr.GetComponent<Image>().DOColor(Color.clear, 1).SetLoops(-1);
	}
	
	// Update is called once per frame
	void Update ()
    {

        tr.rotation = Quaternion.Euler(new Vector3(0,0,Time.time*50));

        if(showing && Time.time-endTime > 30)
        {
            HideRotate();
        }
	}

    private static bool showing = false;
    private static GameObject go;
    public static void ShowRotate()
    {
        if (showing)
            return;
        if(go == null)
        {
            go = GameObject.Instantiate(Resources.Load<GameObject>("Rotating"), GameObject.Find("Canvas/Panel").transform, false);
        }
        go.gameObject.SetActive(true);
        go.name = "Rotating";
        showing = true;
        endTime = Time.time;

    }
    public static void HideRotate()
    {
        if (go == null)
        {
            return;
        }
        GameObject.Destroy(go);
        showing = false;
    }
    void OnDisable()
    {
        c.Kill();
    }
}
