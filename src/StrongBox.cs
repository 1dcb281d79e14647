/*
 * Combination puzzle with two sprite dials and two number texts. Start attaches SB_Ima and SB_Text
 * click handlers that point back here, and each click changes one dial and calls CheckIfCorrect.
 * CheckIfCorrect does nothing until both required steps pass, then opens the box when the dials
 * read sp4, 2, sp3, 8.
 */
using UnityEngine;
using UnityEngine.UI;

public class StrongBox : MonoBehaviour {
    public Sprite sp1;
    public Sprite sp2;
    public Sprite sp3;
    public Sprite sp4;
    public Image ima1;
    public Image ima2;
    public Text txt1;
    public Text txt2;
    public GameObject open;
    public GameObject close;

    public void CheckIfCorrect()
    {
        if (!Steps.CheckStep("方块2"))
            return;
        if (!Steps.CheckStep("Flower8"))
            return;
        //以上数据检测完毕,可以操作
        if (ima1.sprite == sp4 && txt1.text == "2" && ima2.sprite == sp3 && txt2.text == "8")
        {
            //以下四个判断执行完，保险柜打开，
            PanelManager.panel.Find("Mains/S3/S3SBO").gameObject.SetActive(true);
            GameSave.instance.SaveOpenPath("Mains/S3/S3SBO");

            open.SetActive(true);
            // Destroy is deferred to the end of the frame, so close.transform can still be read on
            // the next line.
            Destroy(close);
            GameSave.instance.SaveDeletePath(close.transform);
            GameSave.instance.SaveOpenPath(open.transform);
            var tar = Tools.ToolRoot.Find("方块2");
            if (tar != null)
                tar.GetComponent<ClickOnTools>().DecreaseUseTims();//打开保险柜完成后才处理减少工具使用次数
        }
    }
    
    // Use this for initialization
	void Start () {
        ima1.gameObject.AddComponent<SB_Ima>().box=this;
        ima2.gameObject.AddComponent<SB_Ima>().box=this;
        txt1.gameObject.AddComponent<SB_Text>().box=this;
        txt2.gameObject.AddComponent<SB_Text>().box = this;
    }
    public void ChangePic(Image ima)
    {
        // Cycles sp1 to sp2 to sp3 to sp4 and back to sp1; any other sprite is left as it is.
        if (ima.sprite == sp1)
        {
            ima.sprite = sp2;
        }
        else if (ima.sprite == sp2)
        {
            ima.sprite = sp3;
        }
        else if (ima.sprite == sp3)
        {
            ima.sprite = sp4;
        }
        else if (ima.sprite == sp4)
        {
            ima.sprite = sp1;
        }
    }
    /// <summary>
    /// t只能是两个
    /// </summary>
    /// <param name="t"></param>
    public void ChangNum(Transform t)
    {
        ClickToChangeNum.ChangText(t);
    }
}
