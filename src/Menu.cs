/*
 * Sets up the main menu and starts levels. Start wires the level buttons, the buy buttons, the
 * unlock dialog and the Play and ADS buttons, then spawns the more-games panel. A level whose
 * PlayerPrefs key "LevelOpenN" is not 6 counts as locked. Clicking it opens the unlock dialog, and
 * its Buy child is shown; both lead to PurchaseProcess.BuyLevels. An unlocked level starts
 * directly. PlayGame is the shared path for starting any level, from buttons and from the Update
 * key shortcuts alike.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;
using Stores;
using UnityEngine.Events;
public class Menu : MonoBehaviour
{
    /// <summary>
    /// Inspector references: L1–L4 each need a Button and a child named "Buy"; SM needs children
    /// "Play" and "ADS"; Close needs a Button. ClosePlay hides LC and shows SM.
    /// </summary>
    public Transform SM, LC, L1, L2, L3, L4, Close, P1, P2, P3;

    public static Menu instance;

    public GameObject unLockText, blackBG;

    /// <summary>
    /// World positions of L1–L3 as they were in Start; ClosePlay tweens the buttons back to these.
    /// </summary>
    private Vector3 raw1, raw2, raw3;

    // Use this for initialization
    void Start()
    {
        // Captured first, before any tween can move the buttons, so ClosePlay has their resting
        // places.
        raw1 = L1.position; raw2 = L2.position; raw3 = L3.position;

        instance = this;
        // The unlock dialog's own Close child only hides the dialog; its Buy child is rewired each
        // time in ShowUnLockText.
        unLockText.transform.Find("Close").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            unLockText.SetActive(false);
        }
        );
        Close.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            ClosePlay();
        }
        );
        //level changed
        //first level
        L1.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            PlayGame(1);
        }
        );

        //second level
        if (PlayerPrefs.GetInt("LevelOpen2") != 6)
        {
            L2.GetComponent<Button>().onClick.AddListener(delegate ()
            {
                ShowUnLockText(2);
            }
            );
            L2.Find("Buy").gameObject.SetActive(true);
            L2.Find("Buy").GetComponent<Button>().onClick.AddListener(delegate ()
            {
                PurchaseProcess.BuyLevels(2);
            });
        }
        else
        {
            // Already bought: the button starts level 2 and the Buy child stays hidden.
            UnlockLevel2();
        }


        //third level

        if (PlayerPrefs.GetInt("LevelOpen3") != 6)
        {
            L3.GetComponent<Button>().onClick.AddListener(delegate ()
            {
                ShowUnLockText(3);
            }
            );
            L3.Find("Buy").gameObject.SetActive(true);
            L3.Find("Buy").GetComponent<Button>().onClick.AddListener(delegate ()
            {
                PurchaseProcess.BuyLevels(3);
            });
        }
        else
        {
            UnlockLevel3();
        }

        SM.Find("Play").GetComponent<Button>().onClick.AddListener(delegate
        {

            // The main Play button always starts level 1.
            ClickPlay();
        }
        );
        SM.Find("ADS").GetComponent<Button>().onClick.AddListener(delegate
        {
            PurchaseProcess.BuyAD();
        }
        );
        // Runs at the end of Start, after the button wiring.
        ShowMoreNewGames();
    }
    public static void PlayGame(int level)
    {
        // Empty delegates replace whatever handlers EachSecondsDo held, so none carry over into
        // the loaded scene.
        EachSecondsDo.DoSeconds3_NotDoing = delegate
        {
        };
        EachSecondsDo.DoSeconds75 = delegate
        {
        };
        SoundsManager.PlaySound_Pick();
        // Static fields survive SceneManager.LoadScene, so the level chosen here is still set in
        // scene 1.
        GameStart.level = level;
        SceneManager.LoadScene(1);
    }

    //show unlocktext
    private void ShowUnLockText(int level)
    {
        unLockText.SetActive(true);
        Button b = unLockText.transform.Find("Buy").GetComponent<Button>();
        // Clears the previous level's handler first. Without this, opening the dialog for level 2
        // and then level 3 would make one Buy click start both purchases.
        b.onClick.RemoveAllListeners();
        // Only levels 2, 3 and 4 get a handler; any other value leaves the Buy button with no
        // listener.
        if (level == 2)
        {
            b.onClick.AddListener(delegate
            {
                PurchaseProcess.BuyLevels(2);
                unLockText.SetActive(false);
            });
        }
        else if (level == 3)
        {
            b.onClick.AddListener(delegate
            {
                PurchaseProcess.BuyLevels(3);
                unLockText.SetActive(false);
            });
        }
        else if (level == 4)
        {
            b.onClick.AddListener(delegate
            {

                PurchaseProcess.BuyLevels(4);
                unLockText.SetActive(false);
            });
        }
    }
    public void ClickPlay()
    {
        PlayGame(1);
    }
    public void ClosePlay()
    {
        // Hides the Close button immediately, before the tweens run.
        Close.gameObject.SetActive(false);
        L1.DOMove(raw1, 0.4f);
        L2.DOMove(raw2, 0.4f);
        // All three tweens take 0.4 seconds, so only L3's completion swaps the panels: LC and
        // blackBG are hidden and SM is shown.
        L3.DOMove(raw3, 0.4f).OnComplete(delegate ()
        {
            LC.gameObject.SetActive(false);
            SM.gameObject.SetActive(true);
            blackBG.SetActive(false);
        }
        );
        SoundsManager.PlaySound_Back();

    }
    //unlock level2
    public void UnlockLevel2()
    {
        // Removes the locked-state ShowUnLockText click, so PlayGame(2) is the only action left on
        // the button.
        L2.GetComponent<Button>().onClick.RemoveAllListeners();
        L2.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            PlayGame(2);
        });
        L2.Find("Buy").gameObject.SetActive(false);
    }
    //unlock level3
    public void UnlockLevel3()
    {
        L3.GetComponent<Button>().onClick.RemoveAllListeners();
        L3.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            PlayGame(3);
        });
        L3.Find("Buy").gameObject.SetActive(false);
        return;
    }
    //unlock level4
    public void UnlockLevel4()
    {
        // Same pattern for L4, which Start itself never wires.
        L4.GetComponent<Button>().onClick.RemoveAllListeners();
        L4.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            PlayGame(4);
        });
        L4.Find("Buy").gameObject.SetActive(false);
    }
    private void Update()
    {

        // Keyboard shortcuts. R is checked on its own, so it can fire in the same frame as a level
        // key.
        if (Input.GetKeyDown(KeyCode.R))
        {
            // Wipes every PlayerPrefs key, including level locks, purchase flags and the SaveBuy
            // list, and empties the in-memory step list.
            PlayerPrefs.DeleteAll();
            Steps.ClearSteps();
            Debug.Log("delete");
        }
        // The level keys form an else-if chain, so at most one level starts per frame. F maps to
        // level 6 and E to level 5.
        if (Input.GetKeyDown(KeyCode.A))
        {
            PlayGame(1);
        }
        else if (Input.GetKeyDown(KeyCode.B))
        {
            PlayGame(2);
        }
        else if (Input.GetKeyDown(KeyCode.C))
        {
            PlayGame(3);
        }
        else if (Input.GetKeyDown(KeyCode.D))
        {
            PlayGame(4);
        }
        else if (Input.GetKeyDown(KeyCode.F))
        {
            PlayGame(6);
        }
        else if (Input.GetKeyDown(KeyCode.E))
        {
            PlayGame(5);
        }
    }

    public void ShowMoreNewGames()
    {
        // Loads the "MoreGamePanel" prefab from Resources and parents it under /Canvas/Panel.
        // Passing false keeps its local layout rather than its world position.
        Instantiate(Resources.Load<GameObject>("MoreGamePanel"), GameObject.Find("/Canvas/Panel").transform, false);
    }
}
