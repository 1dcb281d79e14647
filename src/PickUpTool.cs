/*
 * Turns a clicked UI image, or one triggered after a delay, into an inventory tool. PickupDo
 * checks the required steps and held tool, records the removal in GameSave, adds steps, and flies
 * moveTr first to the screen centre and then to an empty grid slot. The tween kill callbacks chain
 * into AfterDeal, which registers the tool through Tools.InitTool, saves it, applies the open and
 * close lists and destroys the flown object. DealCount runs right after the object has been
 * reparented, so it sees the sibling count without this object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// 用于触发获取工具
/// </summary>
public class PickUpTool : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// When non-empty, Steps.CheckStep must accept these steps. The finish flag is only read inside
    /// that check, so repeat pickups are blocked by it only when steps are required.
    /// </summary>
    [Header("点击后需要具备的步骤")]
    public List<string> step_Need;

    [HideInInspector]
    public Transform moveTr;

    public ToolType type;

    public string toolInScenePath = string.Empty;

    /// <summary>
    /// A negative value means pickup happens on click. Zero or more schedules PickupDo after that
    /// many seconds, and clicks are then ignored.
    /// </summary>
    public float autoPickupTime=-1;

    public string readName = string.Empty;

    public List<GameObject> close;
    public List<GameObject> open;

    public string dealSceneName;

    public List<string> closeLoadPath;

    public List<string> openLoadPath;

    public List<string> destoryToolNames;

    public string combineName = string.Empty;

    public Sprite pickSpirte;

    public int useTimes = 1;

    public string usingName = string.Empty;

    public string spriteName = string.Empty;

    public bool closeUsing = false;

    public List<string> closeDeal;

    public List<string> openDeal;

    public string step_Add = string.Empty;

    /// <summary>
    /// -1 turns DealCount off. Otherwise it is compared with rawParent's child count after pickup:
    /// with childless siblings and dealCount 0, the lists fire when the last sibling leaves the
    /// parent.
    /// </summary>
    public int dealCount = -1;

    /// <summary>
    /// Captured in Start, before any reparenting, so it still names the original container after
    /// moveTr has moved to the panel.
    /// </summary>
    [HideInInspector]
    public Transform rawParent;

    /// <summary>
    /// True records the object as deleted. False leaves an inactive copy in its place and records
    /// the original path as set inactive instead.
    /// </summary>
    public bool save = true;

    bool finish;

    private void Start()
    {
        // The image and its first child stop taking raycasts, so a timed pickup cannot also be
        // started by the player.
        if (autoPickupTime >= 0)
        {
            GetComponent<Image>().raycastTarget = false;
            if (transform.childCount > 0)
            {
                transform.GetChild(0).GetComponent<Image>().raycastTarget = false;
            }
            // Invoke looks the method up by its name string, so renaming PickupDo would stop the
            // timed pickup without a compile error.
            Invoke("PickupDo", autoPickupTime);
        }

        rawParent = transform.parent;
    }

    /// <summary>
    /// 当点击后执行
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (autoPickupTime < 0)
        {
            PickupDo();
        }
    }

    public void PickupDo()
    {
        if (step_Need.Count > 0)
        {
            if (!Steps.CheckStep(step_Need) || finish)
            {
                return;
            }
        }

        if (usingName != string.Empty)//要检查拿起的物体是否需要指定的工具才能使用
        {
            if (Tools.GetUsingName() != usingName)
            {
                return;
            }
        }

        if (toolInScenePath != string.Empty)
        {
            Transform scene = PanelManager.mainRoot.Find(toolInScenePath);//场景中不需要物体改成销毁，便于保存
            if (scene != null)
            {
                Destroy(scene.gameObject);
                // Destroy is deferred to the end of the frame, so the path can still be built from
                // the transform after the call.
                GameSave.instance.SaveDeletePath(GameSave.GetEntirePath(scene));
            }
        }

        if (save)
            GameSave.instance.SaveDeletePath(GameSave.GetEntirePath(transform));
        else
        {
            // The copy is given the original name because Instantiate appends "(Clone)", and the
            // saved path has to match the original.
            var deepCopy = Instantiate(transform.gameObject, transform.parent, false);
            deepCopy.SetActive(false);
            deepCopy.name = this.name;
            GameSave.instance.SaveSetFalse(GameSave.GetEntirePath(transform));
        }

        // Set before the flight animation starts, so a second trigger during the tween is refused
        // when step_Need is in use.
        finish = true;

        SoundsManager.PlaySound_Pick();

        if (!string.IsNullOrEmpty(step_Add))
        {
            Steps.AddStep(step_Add);
        }

        // CanOpen tools also register their own object name as a step.
        if (type == ToolType.CanOpen)
        {
            Steps.AddStep(name);
        }

        // Stops any running tween on this transform without completing it, so it cannot fight the
        // pickup movement.
        transform.DOKill(false);

        GetComponent<Image>().raycastTarget = false;
        
        DestoryTool();

        moveTr = transform;

        if (transform.childCount > 0)//先消灭再移动
        {
            // With a child present, only the child flies. The parent stays under rawParent and
            // just becomes invisible.
            GetComponent<Image>().color = Color.clear;
            moveTr = transform.GetChild(0);
            moveTr.GetComponent<Image>().raycastTarget = false;
        }

        moveTr.SetParent(PanelManager.panel);//提前切换父级是为了防止在保存时未保存到位
        // The rotation is zeroed so the icon flies upright whatever rotation it had in the scene.
        moveTr.rotation = Quaternion.Euler(Vector3.zero);

        DoMove(moveTr);
        DealCount();
    }

    /// <summary>
    /// Runs only when dealCount is 0 or more. When the original parent's child count equals
    /// dealCount, it destroys the closeDeal names and activates the openDeal names found under
    /// PanelManager.panel, saving each change.
    /// </summary>
    void DealCount()
    {
        if (dealCount >= 0)
        {
            if (rawParent.childCount == dealCount)
            {
                if (closeDeal.Count > 0)
                {
                    foreach (var item in closeDeal)
                    {
                        Transform t = PanelManager.panel.Find(item);
                        if (t != null)
                        {
                            Destroy(t.gameObject);
                            GameSave.instance.SaveDeletePath(GameSave.GetEntirePath(t));
                        }
                    }
                }

                if (openDeal.Count > 0)
                {
                    foreach (var item in openDeal)
                    {
                        Transform t = PanelManager.panel.Find(item);
                        if (t != null)
                        {
                            t.gameObject.SetActive(true);
                            GameSave.instance.SaveOpenPath(GameSave.GetEntirePath(t));
                        }
                    }
                }
            }
            else
            {
                Debug.Log(transform.parent.childCount);
            }
        }
    }

    /// <summary>
    /// First stage: a 0.3s move to world x/y 0 and a 0.2s scale to 1.8. The scale tween's kill
    /// callback starts the second stage, which moves to the grid slot found at that moment, fades
    /// to 0.2 alpha and shrinks to 0.2. That last scale's kill callback calls AfterDeal.
    /// </summary>
    void DoMove(Transform tr)
    {
        // The optional pickSpirte swaps the icon before it flies.
        if (pickSpirte != null)
            tr.GetComponent<Image>().sprite = pickSpirte;

        tr.DOMove(new Vector3(0, 0, tr.position.z), 0.3f);

        tr.DOScale(1.8f, 0.2f).OnKill(() =>
        {
            tr.DOMove(Tools.instance.GetEmptyGrid().position, 0.3f);

            tr.GetComponent<Image>().DOFade(0.2f, 0.3f).SetEase(Ease.Linear);

            tr.DOScale(0.2f, 0.3f).SetEase(Ease.Linear).OnKill(() => { AfterDeal(); });
        });
    }

    /// <summary>
    /// The scene lists are applied before the tool is registered, and the tool list is saved before
    /// the path lists are applied. Both the flown object and this object are destroyed at the end.
    /// </summary>
    void AfterDeal()
    {
        DoCloseOpen();

        // Without spriteName, the object's own name is used as the sprite name passed to InitTool.
        if (!string.IsNullOrEmpty(spriteName))
        {
            Tools.InitTool(this.name, spriteName, type, useTimes, combineName, readName);
        }
        else
        {
            Tools.InitTool(this.name, this.name, type, useTimes, combineName, readName);
        }

        GameSave.instance.SaveTools();

        DoPathCloseOpen();

        if (closeUsing)
        {
            PanelManager.UnLoadUsingTools(false);
        }

        Destroy(moveTr.gameObject);

        if (gameObject != null)
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Paths are looked up relative to the dealSceneName child of mainRoot and saved with a
    /// "Mains/" prefix. The save entry is written even when no object is found.
    /// </summary>
    void DoPathCloseOpen()
    {
        if (string.IsNullOrEmpty(dealSceneName))
        {
            return;
        }

        if (closeLoadPath.Count > 0)
        {
            foreach (var item in closeLoadPath)
            {
                Transform t = PanelManager.mainRoot.Find(dealSceneName + "/" + item);
                if (t != null)
                {
                    Destroy(t.gameObject);
                }
                GameSave.instance.SaveDeletePath("Mains/" + dealSceneName + "/" + item);
            }
        }

        if (openLoadPath.Count > 0)
        {
            foreach (var item in openLoadPath)
            {
                Transform t = PanelManager.mainRoot.Find(dealSceneName + "/" + item);
                if (t != null)
                {
                    t.gameObject.SetActive(true);
                }
                GameSave.instance.SaveOpenPath("Mains/" + dealSceneName + "/" + item);
            }
        }
    }

    /// <summary>
    /// Activates the open list before destroying the close list. Null entries are skipped and each
    /// change is saved by its full path.
    /// </summary>
    void DoCloseOpen()
    {
        if (open.Count > 0)
        {
            foreach (var item in open)
            {
                if (item != null)
                {
                    item.SetActive(true);
                    GameSave.instance.SaveOpenPath(GameSave.GetEntirePath(item.transform));
                }
            }
        }

        if (close.Count > 0)
        {
            foreach (var item in close)
            {
                if (item != null)
                {
                    Destroy(item);
                    GameSave.instance.SaveDeletePath(GameSave.GetEntirePath(item.transform));
                }
            }
        }
    }

    /// <summary>
    /// Each name is looked up under Tools.ToolRoot, and its ClickOnTools is told to remove itself.
    /// Names that are not found are skipped.
    /// </summary>
    void DestoryTool()
    {
        if (destoryToolNames.Count > 0)
        {
            foreach (var item in destoryToolNames)
            {
                Transform t = Tools.ToolRoot.Find(item);
                if (t != null)
                {
                    t.GetComponent<ClickOnTools>().DestoryTool();
                }
            }
        }
    }
}
