/*
 * Unity IAP store listener. Awake registers products and starts store initialization.
 * OnInitialized keeps the controller and sets the static initFinish flag, which every
 * PurchaseProcess.Buy method checks before starting a purchase. It also shows or hides the ad and
 * restore buttons in the current scene. ProcessPurchase routes each bought product id to its grant
 * method in PurchaseProcess. Every outcome, success or failure, hides the DoRotate spinner that
 * the Buy methods show.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Stores;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing.Security;

public class PurchaseManager : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Stays false until OnInitialized runs, including after OnInitializeFailed.
    /// </summary>
    public static bool initFinish;

    private static PurchaseManager _instance;

    public static PurchaseManager instance
    {
        get
        {
            // Lazy fallback: with no instance yet, creates an empty GameObject with this
            // component. Its Awake then starts store initialization.
            if (PurchaseManager._instance == null)
            {
                PurchaseManager._instance = new GameObject().AddComponent<PurchaseManager>() as PurchaseManager;
            }
            return PurchaseManager._instance;
        }
    }
    private void Awake()
    {
        // Every Awake overwrites _instance, so the most recently awakened component is the one
        // instance returns.
        PurchaseManager._instance = this;
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        // Only the ad-removal, all-tips and gold products are registered in this builder.
        builder.AddProduct(PurchaseProcess.ADID, ProductType.NonConsumable);
        builder.AddProduct(PurchaseProcess.AllTipsInGame, ProductType.NonConsumable);
        builder.AddProduct(PurchaseProcess.Golds, ProductType.Consumable);
        UnityPurchasing.Initialize(this, builder);
    }

    public IStoreController controller;
    public IExtensionProvider extensions;
    /// <summary>
    /// Called by UnityPurchasing once the store is ready. After this, InitiatePurchase calls go
    /// through controller.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        initFinish = true;
        this.controller = controller;
        this.extensions = extensions;
        ShowHideADButton();
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        // Maps the store product id to a grant. Tip ids 1–6 pass their number to PurchaseTips,
        // level ids pass 2–4 to PurchaseLevel, and unknown ids grant nothing.
        switch (e.purchasedProduct.definition.id)
        {
            case PurchaseProcess.AllTipsID1:
                PurchaseProcess.PurchaseTips(1);
                break;
            case PurchaseProcess.AllTipsID2:
                PurchaseProcess.PurchaseTips(2);
                break;
            case PurchaseProcess.AllTipsID3:
                Debug.Log("3");
                PurchaseProcess.PurchaseTips(3);
                break;
            case PurchaseProcess.AllTipsID4:
                PurchaseProcess.PurchaseTips(4);
                break;
            case PurchaseProcess.AllTipsID5:
                PurchaseProcess.PurchaseTips(5);
                break;
            case PurchaseProcess.AllTipsID6:
                PurchaseProcess.PurchaseTips(6);
                break;

            case PurchaseProcess.AllTipsInGame:
                PurchaseProcess.PurchaseAllTips();
                break;

            case PurchaseProcess.Level2ID:
                PurchaseProcess.PurchaseLevel(2);
                break;
            case PurchaseProcess.Level3ID:
                PurchaseProcess.PurchaseLevel(3);
                break;
            case PurchaseProcess.Level4ID:
                PurchaseProcess.PurchaseLevel(4);
                break;
            case PurchaseProcess.ADID:
                PurchaseProcess.PurchaseAD();
                break;
            case PurchaseProcess.Golds:
                PurchaseProcess.PurchaseGold();
                break;
            default:
                break;
        }
        DoRotate.HideRotate();
        // Complete tells Unity IAP the grant is done, so the transaction is not delivered again.
        // For the consumable Golds product this is also what allows buying it again.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
    {
        DoRotate.HideRotate();
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("Initialize Faild");
    }
    private void ShowHideADButton()
    {
        int index = SceneManager.GetActiveScene().buildIndex;
        // Scene 0 holds the ADS and ReBuy buttons under SomeThings; scene 2 keeps its ADS button
        // under Options.
        if (index == 0)
        {
            GameObject go = GameObject.Find("/Canvas/Panel/SomeThings/ADS");
            GameObject reBuyGo = GameObject.Find("/Canvas/Panel/SomeThings/ReBuy");
            if (reBuyGo != null)
            {
                // ReBuy is visible exactly when the store has initialized.
                if (initFinish)
                {
                    reBuyGo.SetActive(true);
                }
                else
                {
                    reBuyGo.SetActive(false);
                }
            }
            if (go != null)
            {
                // Example: after initialization with "ADS" at 0, the button shows. Once PurchaseAD
                // writes 6, the next call hides it.
                if (initFinish && PlayerPrefs.GetInt("ADS") != 6)
                {
                    if (go != null)
                    {
                        go.SetActive(true);
                    }
                    else
                    {
                        Debug.Log("Not found");
                    }
                }
                else
                {
                    if (go != null)
                    {
                        go.SetActive(false);
                    }
                }
            }
        }
        else if (index == 2)
        {
            GameObject go = GameObject.Find("/Canvas/Panel/Options/Mask/Things/ADS");
            if (initFinish && PlayerPrefs.GetInt("ADS") != 6)
            {
                if (go != null)
                {
                    go.SetActive(true);
                }
                else
                {
                    Debug.Log("Not found");
                }
            }
            else
            {
                if (go != null)
                {
                    go.SetActive(false);
                }
            }
        }
    }
    public void Restore()
    {
        // When the store is not ready, this clears the spinner so the UI does not stay blocked.
        if (!initFinish)
        {
            DoRotate.HideRotate();

            return;
        }
    }
}
