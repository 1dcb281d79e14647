/*
 * Holds the store product ids and the two halves of each purchase. The Buy methods start a
 * purchase, but only when PurchaseManager.initFinish is set. They show the DoRotate spinner and
 * call InitiatePurchase on PurchaseManager's controller. When the store reports success,
 * PurchaseManager.ProcessPurchase calls the matching Purchase method. That method writes the
 * reward to PlayerPrefs, usually as the value 6, and plays the congratulation sound. Menu and
 * PurchaseManager read those same PlayerPrefs keys to decide what is locked or shown.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Stores;

public class PurchaseProcess : MonoBehaviour
{
    /// <summary>
    /// Store product ids; they must match the ids configured in the store and the cases in
    /// ProcessPurchase.
    /// </summary>
    public const string AllTipsID1 = "guo_war_tips1";
    public const string AllTipsID2 = "guo_war_tips2";
    public const string AllTipsID3 = "guo_war_tips3";
    public const string AllTipsID4 = "guo_war_tips4";
    public const string AllTipsID5 = "guo_war_tips5";
    public const string AllTipsID6 = "guo_war_tips6";
    public const string AllTipsInGame = "lostchallange_alltips";
    public const string Level2ID = "mishi18_guo_unlock";
    public const string Level3ID = "room_18_unlock3";
    public const string Level4ID = "room_18_unlock4";
    public const string ADID = "lostchallange_ad";
    public const string Golds = "lostchallange_coin20";

    public static void BuyAD()
    {
        // Without an initialized store there is nothing to buy through, so the spinner is cleared
        // and no purchase starts.
        if (!PurchaseManager.initFinish)
        {
            DoRotate.HideRotate();
            return;
        }
        // Shown before InitiatePurchase; ProcessPurchase or OnPurchaseFailed hides it again.
        DoRotate.ShowRotate();
        PurchaseManager.instance.controller.InitiatePurchase(ADID);

    }
    public static void BuyLevelTips(int level)
    {
        if (!PurchaseManager.initFinish)
        {
            DoRotate.HideRotate();
            return;
        }
        DoRotate.ShowRotate();
        // Maps levels 1–6 to their tips product ids.
        switch (level)
        {
            case 1:
                PurchaseManager.instance.controller.InitiatePurchase(AllTipsID1);
                break;
            case 2:
                PurchaseManager.instance.controller.InitiatePurchase(AllTipsID2);
                break;
            case 3:
                PurchaseManager.instance.controller.InitiatePurchase(AllTipsID3);
                break;
            case 4:
                PurchaseManager.instance.controller.InitiatePurchase(AllTipsID4);
                break;
            case 5:
                PurchaseManager.instance.controller.InitiatePurchase(AllTipsID5);
                break;
            case 6:
                PurchaseManager.instance.controller.InitiatePurchase(AllTipsID6);
                break;
            default:
                break;
        }
    }
    public static void BuyLevels(int l)
    {
        if (!PurchaseManager.initFinish)
        {
            DoRotate.HideRotate();
            return;
        }
        DoRotate.ShowRotate();
        // Maps levels 2, 3 and 4 to their unlock product ids.
        if (l == 2)
        {
            PurchaseManager.instance.controller.InitiatePurchase(Level2ID);
        }
        else if (l == 3)
        {
            PurchaseManager.instance.controller.InitiatePurchase(Level3ID);
        }
        else if (l == 4)
        {
            PurchaseManager.instance.controller.InitiatePurchase(Level4ID);
        }
    }
    public static void BuyAllTips()
    {
        if (!PurchaseManager.initFinish)
        {
            DoRotate.HideRotate();
            return;
        }
        DoRotate.ShowRotate();
        PurchaseManager.instance.controller.InitiatePurchase(AllTipsInGame);
    }
    public static void BuyGolds()
    {
        if (!PurchaseManager.initFinish)
        {
            DoRotate.HideRotate();
            return;
        }
        DoRotate.ShowRotate();
        PurchaseManager.instance.controller.InitiatePurchase(Golds);
    }
    public static void PurchaseTips(int level)
    {
        // Example: level 3 sets "TipsG3" to 6 and appends "TipsG3" to the SaveBuy list.
        PlayerPrefs.SetInt("TipsG" + level, 6);
        SaveBuy.instance.Save("TipsG" + level);
        SoundsManager.PlaySound_Congratulation();
    }
    public static void PurchaseAllTips()
    {
        // Unlocks the tips for all six levels. This writes the same keys that six separate
        // PurchaseTips calls would.
        for (int i = 1; i <= 6; i++)
        {
            PlayerPrefs.SetInt("TipsG" + i, 6);
            SaveBuy.instance.Save("TipsG" + i);
        }
        SoundsManager.PlaySound_Congratulation();
    }
    public static void PurchaseAD()
    {
        // The flag ShowHideADButton checks to keep the ADS button hidden.
        PlayerPrefs.SetInt("ADS", 6);
        SaveBuy.instance.Save("ADS");
        // Hides the banner first, then destroys the ADS object, when one exists.
        if (ADS.instance != null)
        {
            ADS.instance.HideBanner();
            Destroy(ADS.instance.gameObject);
        }
        SoundsManager.PlaySound_Congratulation();
    }
    public static void PurchaseGold()
    {
        // Adds 20 to the stored count, for example 35 becomes 55, then refreshes the shown total
        // through UIDO.
        PlayerPrefs.SetInt("Counts", PlayerPrefs.GetInt("Counts")+20);
        UIDO.UpdateGoldText();
        SoundsManager.PlaySound_Congratulation();
    }
    public static void PurchaseLevel(int level)
    {
        // Writes the "LevelOpenN" flag that Menu.Start tests; this method does not add an entry to
        // SaveBuy.
        PlayerPrefs.SetInt("LevelOpen" + level, 6);
        SoundsManager.PlaySound_Congratulation();
    }

    public static void RestoreProducts()
    {
        // The congratulation sound plays after Restore returns, whether or not the store was
        // ready.
        PurchaseManager.instance.Restore();
        SoundsManager.PlaySound_Congratulation();
    }
}
