/*
 * Once every object in tars is active in the hierarchy, this swaps the lamp images, shows the EBC
 * panel, swaps the main-scene electric box objects and adds the step "EBC". ElectricBoxClick
 * reaches it through the static instance after each fade.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CheckToOpenLamp : MonoBehaviour {
    public List<GameObject> tars;
    /// <summary>
    /// Set in Start, so calls must come after this component has started.
    /// </summary>
    public static CheckToOpenLamp instance;
    
    // Use this for initialization
	void Start () {
        instance = this;
	}
	public void CheckIfCorrect()
    {
        for (int i = 0; i < tars.Count; i++)
            if (!tars[i].activeInHierarchy)
                return;
        //以上判断执行完说明所有数据都符合
        Transform lamp = transform.Find("Lamp");
        Transform lamp2 = transform.Find("Lamp2");
        Transform electricCPanel = transform.Find("EBC");
        lamp2.gameObject.SetActive(true);
        // Lamp2 is activated first so the two 0.1 s fades overlap, and Lamp is destroyed only when
        // its fade ends.
        lamp.GetComponent<Image>().DOFade(0, 0.1f).OnKill(() => { Destroy(lamp.gameObject); });
        lamp2.GetComponent<Image>().DOFade(1, 0.1f);
        electricCPanel.gameObject.SetActive(true);
        GameSave.instance.SaveDeletePath(lamp);
        GameSave.instance.SaveOpenPath(lamp2);

        PanelManager.panel.Find("Mains/S3/S3ElectricBO2").gameObject.SetActive(true);
        PanelManager.panel.Find("Mains/S3/S3ElectricBO").gameObject.SetActive(false);
        GameSave.instance.SaveOpenPath("Mains/S3/S3ElectricBO2");
        GameSave.instance.SaveSetFalse("Mains/S3/S3ElectricBO");
        GameSave.instance.SaveOpenPath(electricCPanel);
        Steps.AddStep("EBC");
    }
}
