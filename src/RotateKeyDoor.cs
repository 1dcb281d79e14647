/*
 * Attaches a ClickToRotate handler to each object in gos. After every rotation it copies their
 * nowRotate values into nowKeys and compares them with correctKeys, within a tolerance of x
 * degrees. When they match and the required steps exist, it adds a step, destroys or hides and
 * shows named children under the scene root, and plays the door sound. It then closes and opens
 * the two targets, sets finish on every rotator and destroys the listed tools.
 */
using UnityEngine;
using System.Collections.Generic;

public class RotateKeyDoor : MonoBehaviour
{
    [SerializeField, Tooltip("旋转的角度")]
    public float rotateAngle;
    public List<GameObject> gos;
    public float x = 1f;                                                   //误差允许角度
    public float[] correctKeys;
    public string Step_Add = string.Empty;
    [HideInInspector]
    public float[] nowKeys;
    public bool jugement;
    public List<string> Step_Need;
    public bool IsDestory = true;
    public GameObject CloseTar;
    public GameObject OpenTar;
    public string SceneName;
    public List<string> CloseSceneNames;
    public List<string> OpenSceneNames;
    public List<string> destoryToolsNames;


    // Use this for initialization
    void Start()
    {
        foreach (var go in gos)                                   //循环挂载点击识别
        {
            ClickToRotate.AddClickToRotate(go, rotateAngle, this);
        }
        // nowKeys takes the length of correctKeys, and UpdateNowKeys reads gos[i] for each index,
        // so gos needs at least that many items.
        nowKeys = new float[correctKeys.Length];
    }

    //更新按钮状态
    public void UpdateNowKeys()
    {
        SoundsManager.PlaySound_Key();
        for (int i = 0; i < nowKeys.Length; i++)
        {
            nowKeys[i] = gos[i].GetComponent<ClickToRotate>().nowRotate;
        }
        OpenDoor();
    }

    //比较浮点数组

    private bool EqualFloat(float[] a, float[] b, float x)
    {
        if (a.Length != b.Length)
        {
            return false;
        }
        else
        {
            for (int i = 0; i < a.Length; i++)
            {
                // A difference counts as a mismatch only when it is above x and below 360. For
                // example, with x = 1, 359 against 0 fails, while 360 against 0 passes as a full
                // turn.
                if (Mathf.Abs(a[i] - b[i]) > x && Mathf.Abs(a[i] - b[i]) < 360)
                    return false;
            }
        }
        return true;
    }

    private void OpenDoor()
    {
        string keysText = string.Empty;
        for (int i = 0; i < nowKeys.Length; i++)
        {
            keysText += nowKeys[i];
            Debug.Log(keysText);
        }

        // With an empty correctKeys the angle check is skipped, so only the step check gates
        // opening.
        if (correctKeys.Length > 0)
            if (!EqualFloat(correctKeys, nowKeys, x))
            {
                return;
            }
        Debug.Log("pass");
        //步骤
        if (Step_Need.Count > 0)
            if (!Steps.CheckStep(Step_Need))
                return;
        if (!string.IsNullOrEmpty(Step_Add))
            Steps.AddStep(Step_Add);

        if (!string.IsNullOrEmpty(SceneName))
        {
            if (CloseSceneNames.Count > 0)
            {
                foreach (var child in CloseSceneNames)
                {
                    // Reading .gameObject on a null Find result throws, so every listed child must
                    // exist under SceneName.
                    GameObject g = PanelManager.mainRoot.Find(SceneName + "/" + child).gameObject;
                    // IsDestory chooses between destroying and only deactivating, both here and
                    // for CloseTar.
                    if (IsDestory)
                        Destroy(g);
                    else
                        g.SetActive(false);
                }
            }

            if (OpenSceneNames.Count > 0)
            {
                foreach (var child in OpenSceneNames)
                {
                    PanelManager.mainRoot.Find(SceneName + "/" + child).gameObject.SetActive(true);
                }
            }
        }

        SoundsManager.PlaySound_OpenDoor();
        if (CloseTar != null)
        {
            if (IsDestory)
                Destroy(CloseTar);
            else
                CloseTar.SetActive(false);
        }
        if (OpenTar != null)
            OpenTar.SetActive(true);
        for (int i = 0; i < gos.Count; i++)
        {
            gos[i].GetComponent<ClickToRotate>().finish = true;
        }
        if (destoryToolsNames.Count > 0)
            foreach (var name in destoryToolsNames)
            {
                Destroy(Tools.ToolRoot.Find(name).gameObject);
            }

    }
}
