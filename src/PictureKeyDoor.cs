/*
 * Works as a picture combination lock. In Start, each button in changeTars gets a ClickToChangePic
 * set to its starting picture, and every click cycles that button's pictureID through pictures.
 * TryToOpen joins the buttons' IDs into a string and compares its first checkCounts characters
 * with CorrectKey. On a match it adds a step, runs ShowAndHide.ShowHide, plays a sound and marks
 * itself finished. Without btnSwitch, each click tests the code at once; with it, ClickThePicture
 * skips the test.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 用于挂载到Parent（Parent下有多个带有ClickToChangePic脚本的按钮）上，点击其任意子按钮，依次调用该类的方法
/// </summary>
public class PictureKeyDoor : MonoBehaviour
{
    [Header("可以将确定按钮图片变化脚本挂载到同一个地方，即同时检验变化与开门")]

    public GameObject btnSwitch;

    [Header("存放按键的组")]

    public List<GameObject> changeTars;

    /// <summary>
    /// Zero is replaced in Start by the button count: four buttons compare four characters.
    /// </summary>
    public int checkCounts;

    [Space(20)]

    [Header("与按钮setKey数量保持一致")]
    public List<int> picStartNums;

    [Space(25)]
    [Header("变色List和图片List保持一致")]
    public List<Sprite> pictures;

    /// <summary>
    /// Each button adds its pictureID as decimal text. For example, IDs 2, 0, 1 give "201", which
    /// is then compared character by character.
    /// </summary>
    [Header("输入正确的开门序列,与EnterWord数量保持一致")]
    public string CorrectKey;

    private string _nowKey;

    public bool doFade=true;

    public List<string> Steps_Need;

    public string Steps_Add;

    public List<GameObject> OpenTars;

    public List<GameObject> CloseTars;

    public string SceneName;

    public List<string> PathsOpenTars;

    public List<string> PathsCloseTars;

    public bool doScale = false;

    [Header("完成后还可点击按钮")]
    public bool finishClick = false;

    public List<string> destoryToolNames;

    /// <summary>
    /// Set after a successful open. TryToOpen always stops on it.
    /// </summary>
    bool isFinished;

    private void Start()
    {
        if(checkCounts==0)
        {
            checkCounts = changeTars.Count;
        }

        //刚开始将第1张图片显示出来
        for (int i = 0; i < changeTars.Count; i++)
            changeTars[i].AddComponent<ClickToChangePic>().Sets(this, pictures[picStartNums[i]], picStartNums[i]);

        if(btnSwitch!=null)
        {
            btnSwitch.name = "SwitchButton";
            // The switch button is renamed and given a ClickToChangePic with no sprite and ID 0.
            btnSwitch.AddComponent<ClickToChangePic>().Sets(this, null, 0);
        }    
    }

    //点击变色物体后会调用
    public void ClickThePicture(ClickToChangePic child)
    {
        // finishClick lets the buttons keep cycling after the door is open, though TryToOpen still
        // refuses a second open.
        if(!finishClick)
        {
            if(isFinished)//防止多次开门
            {
                return;
            }
        }

        // Wraps around the picture list: with 3 pictures, ID 2 becomes 0.
        child.pictureID++;

        if (child.pictureID >= pictures.Count)
        {
            child.pictureID = 0;
        }
        
        child.ChangeSprite(pictures[child.pictureID]);

        SoundsManager.PlaySound_Key();

        if(btnSwitch==null)
        {
            TryToOpen();
        }
    }

    public void TryToOpen()
    {
        if (isFinished)
            return;
        if (Steps_Need.Count > 0)
        {
            if (!Steps.CheckStep(Steps_Need))
            {
                return;
            }
        }

        _nowKey = string.Empty;

        foreach (var item in changeTars)
        {
            _nowKey += item.GetComponent<ClickToChangePic>().pictureID.ToString();
        }

        // Only the first checkCounts characters take part, so buttons past that prefix have no
        // effect on the result.
        if (_nowKey.Substring(0, checkCounts) != CorrectKey.Substring(0, checkCounts))
        {
            Debug.Log(_nowKey.Substring(0, checkCounts));
            Debug.Log(CorrectKey.Substring(0, checkCounts));
            return;
        }


        if (!string.IsNullOrEmpty(Steps_Add))
        {
            Steps.AddStep(Steps_Add);
        }

        ShowAndHide.ShowHide(SceneName, PathsCloseTars, PathsOpenTars, OpenTars, CloseTars, doFade, doScale, destoryToolNames);

        SoundsManager.PlaySound_OpenDoor();

        isFinished = true;
    }
}
