/*
 * Fills the Text component on the same GameObject with a caption chosen by the GameObject's name
 * and by the device's system language, then applies a shared font and a minimum font size. Every
 * caption method follows one pattern: it compares the static field sl against a few SystemLanguage
 * values in order and falls back to English for any language it does not list, so language
 * coverage differs from method to method. Instance methods only read sl, which Start sets. Static
 * methods reload sl from Application.systemLanguage first, so other classes can call them before
 * any Language component has started, and that reload also refreshes the value the instance
 * methods see.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Attach one instance to each label that needs a caption; because sl is static, all instances and
/// all static helpers read the same language value.
/// </summary>
public class Language : MonoBehaviour
{   
    /// <summary>
    /// One value is shared by every Language component. Until Start or a static helper assigns it,
    /// it holds the enum's zero value, Afrikaans, which no method lists, so an early call to an
    /// instance method returns the English fallback.
    /// </summary>
    static SystemLanguage sl;//设置查看系统语言
    // Use this for initialization
    void Start()
    {//此脚本的作用是将文本文件的内容显示到相应的文本框显示的内容上，当然也根据了系统语言
        // The instance caption methods below never read the system language themselves, so this
        // assignment must run before any of them is called.
        sl = Application.systemLanguage;
        //选择相应的方法和显示方式
        if (transform.name == "GoldT")
        {
            // Appends a fixed multiplier to the localized word: English gives "Gold X 6" and
            // Simplified Chinese gives "金币 X 6".
            GetComponent<Text>().text = GetGoldText() + " X 6";
        }
		else if (transform.name == "ReBuyT")
        {
            GetComponent<Text>().text = GetReStoreText();
        }
		else if (transform.name == "BuyT")
        {
            GetComponent<Text>().text = GetPurchaseText();
        }
        else if (transform.name == "AllTipsT")
        {
            GetComponent<Text>().text = GetAllTips();
        }
        else if (transform.name == "PJT")
        {
            // The result depends on PJSwitch.switchOpen as well as on the language; PJToGetCoins
            // explains both outcomes.
            GetComponent<Text>().text = PJToGetCoins();
        }
        else if (transform.name == "GTP")
        {
            GetComponent<Text>().text = GetGiveEvaText();
        }
        else if (transform.name == "WARNING")
        {
            // The object named WARNING gets the per-page unlock cost text; this static helper also
            // reloads sl.
            GetComponent<Text>().text = GetEachTipsText();
        }
        else if (transform.name == "UnlockT")
        {
            // Prepends instead of replacing, so text authored in the scene is kept after the
            // localized word. An English label whose text is "Lv.3" becomes "UnlockLv.3".
            GetComponent<Text>().text = GetComponent<Text>().text.Insert(0, UnlockLevelText());
        }
        else if (transform.name == "UnLockWarningT")
        {
            GetComponent<Text>().text = UnlockBeforeText();
        }
        else if (transform.name == "EscapePJT")
        {
            GetComponent<Text>().text = EscapePJT();
        }
        else if (transform.name == "GetText")
        {
            GetComponent<Text>().text = YouWillGet();
        }
        else if (transform.name == "MovieTimeT")
        {
            GetComponent<Text>().text = GetMovieTimeT();
        }
        else if (transform.name == "BuyLevelT")
        {
            GetComponent<Text>().text = LevelTips();
        }
        else if (transform.name == "FreeTipsT")
        {
            // Uses the same method as the NextTipsFreeT branch, so both labels always show
            // identical text.
            GetComponent<Text>().text = FreeToSeeNext();
        }
        else if (transform.name == "GetGoldT")
        {
            GetComponent<Text>().text = TwentyGolds();
        }
        else if (transform.name == "YesT")
        {
            GetComponent<Text>().text = Yes();
        }
        else if (transform.name == "NoT")
        {
            GetComponent<Text>().text = No();
        }
        else if(transform.name== "Video1T")
        {
            GetComponent<Text>().text = GetVedioRewardText();
        }
        else if (transform.name == "Video2T")
        {
            GetComponent<Text>().text = GetVedioRewardText3();
        }
        else if (transform.name == "MFT")
        {
            GetComponent<Text>().text = PJUnlockTips();
        }
        else if(transform.name== "NextTipsFreeT")
        {
            // Shares FreeToSeeNext with FreeTipsT; changing that method changes both labels.
            GetComponent<Text>().text = FreeToSeeNext();
        }else if (transform.name== "DownLoadT")
        {
            GetComponent<Text>().text= DownLoadText();
        }
        else if(transform.name== "NewGameT")
        {
            GetComponent<Text>().text =NewGameShow();
        }

        // Runs for every object, matched or not. Resources.Load looks for a Font asset named
        // AaWanWan under a Resources folder, and it does so again each time a Language component
        // starts.
        Text t = GetComponent<Text>();
        t.font = Resources.Load<Font>("AaWanWan");
        // Raises only small sizes: 14 and 19 both become 25, while 20 and larger stay unchanged,
        // so the final size is never below 20.
        if (t.fontSize<20)
            t.fontSize = 25;

    }


    /// <summary>
    /// All three Chinese variants share one Simplified Chinese string, so Traditional Chinese
    /// devices also see simplified characters. Japanese has its own string, and every other
    /// language gets English.
    /// </summary>
    public string NewGameShow()
    {
        if(sl==SystemLanguage.ChineseSimplified || sl == SystemLanguage.ChineseTraditional || sl == SystemLanguage.Chinese)
        {
            return "新游戏推荐";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "新しいゲームの推薦";
        }
        else
        {
            return "Our New Games"; 
        }
    }
    /// <summary>
    /// Same three-way split as NewGameShow: any Chinese variant, then Japanese, then English for
    /// the rest. Start uses it for the DownLoadT label.
    /// </summary>
    public string DownLoadText()
    {
        if (sl == SystemLanguage.ChineseSimplified || sl == SystemLanguage.ChineseTraditional || sl == SystemLanguage.Chinese)
        {
            return "马上下载";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "ダウンロード";
        }
        else
        {
            return "Download";
        }
    }
    /// <summary>
    /// Start calls this for two differently named labels. It covers only Chinese and Japanese;
    /// German, Korean, French and Russian devices get English.
    /// </summary>
    public string FreeToSeeNext()
    {
        if (sl == SystemLanguage.ChineseSimplified || sl == SystemLanguage.ChineseTraditional || sl == SystemLanguage.Chinese)
        {
            return "免费查看下一页提示";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "次のページを無料で確認してください";
        }
        else
        {
            return "Get the next tips for free"; 
        }
    }
    /// <summary>
    /// Used for the YesT label. All Chinese variants share one answer, Japanese has its own, and
    /// everything else gets English.
    /// </summary>
    public string Yes()
    {
        if (sl == SystemLanguage.ChineseSimplified || sl == SystemLanguage.ChineseTraditional || sl == SystemLanguage.Chinese)
        {
            return "好的";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "いい";
        }
        else
        {
            return "Yes";
        }
    }
    /// <summary>
    /// The counterpart of Yes for the NoT label, with the same language split.
    /// </summary>
    public string No()
    {
        if (sl == SystemLanguage.ChineseSimplified || sl == SystemLanguage.ChineseTraditional || sl == SystemLanguage.Chinese)
        {
            return "不";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "いいえ";
        }
        else
        {
            return "No";
        }
    }
    /// <summary>
    /// Start does not use this method. As an instance method it depends on sl already being set by
    /// Start or by a static helper.
    /// </summary>
    public string Lose1String()
    {
        if (sl == SystemLanguage.ChineseSimplified || sl == SystemLanguage.ChineseTraditional || sl == SystemLanguage.Chinese)
        {
            return "你失去获得本关道具的机会，请重玩关卡";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "あなたはこのオフの項目、してください再プレイレベルを得る機会を失います";
        }
        else
        {
            return "You lose the opportunity to get the props, please play the check mark";
        }
    }

    /// <summary>
    /// Start does not use it either. It returns a restart message and needs sl to be set
    /// beforehand, like Lose1String.
    /// </summary>
    public string Lose2String()
    {
        if (sl == SystemLanguage.ChineseSimplified || sl == SystemLanguage.ChineseTraditional || sl == SystemLanguage.Chinese)
        {
            return "你因诬告被拘留，请重新开始";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "冤罪の、再起動してくださいので、あなたが拘留されています";
        }
        else
        {
            return "You are detained for false accusations. Please start again";
        }
    }

    /// <summary>
    /// Same language split and precondition as the two methods above: Chinese, Japanese, otherwise
    /// English.
    /// </summary>
    public string Lose3String()
    {
        if (sl == SystemLanguage.ChineseSimplified || sl == SystemLanguage.ChineseTraditional || sl == SystemLanguage.Chinese)
        {
            return "游戏失败，请重新开始";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "再び起動し、ゲームオーバー";
        }
        else
        {
            return "Game failed, please start again";
        }
    }

    /// <summary>
    /// Covers more languages than the short methods above. Simplified and generic Chinese share one
    /// string, Traditional Chinese has its own, then German, Korean, French, Japanese and Russian
    /// follow, and English covers the rest. Start uses it for BuyLevelT.
    /// </summary>
    public string LevelTips()
    {
        if (sl == SystemLanguage.ChineseSimplified || sl==SystemLanguage.Chinese)
        {
            return "购买当前关卡的所有提示";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "購買當前關卡的所有提示";
        }
        else if (sl == SystemLanguage.German)
        {
            return "All aktuelle Stand des Kauftipps";
        }
        else if (sl == SystemLanguage.Korean)
        {
            return "구매 팁의 모든 현재 수준";
        }
        else if (sl == SystemLanguage.French)
        {
            return "Tout le niveau actuel des conseils d'achat";
        } else if (sl == SystemLanguage.Japanese)
        {
            return "購入のヒントのすべての現在のレベル";
        }
        else if (sl == SystemLanguage.Russian)
        {
            return "Текущий уровень советы покупки";
        }
        else
        {
            return "Buy all tips in this level";
        }
    }


    /// <summary>
    /// ChineseSimplified and Chinese are separate branches that return the same text. Russian is
    /// not listed, so a Russian device gets the English caption on the MovieTimeT label.
    /// </summary>
    public string GetMovieTimeT()
    {
        if (sl == SystemLanguage.ChineseSimplified)
        {
            return "电影时光";
        }
        else if (sl == SystemLanguage.Chinese)
        {
            return "电影时光";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "電影時光";
        }
        else if (sl == SystemLanguage.German)
        {
            return "Filmzeit";
        }
        else if (sl == SystemLanguage.Korean)
        {
            return "영화 시간";
        }
        else if (sl == SystemLanguage.French)
        {
            return "temps de film";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "映画の時間";
        }
        else
        {
            return "Movie time";
        }
    }

    /// <summary>
    /// Nine branches, including Russian. Start uses it for the ReBuyT label. Unlisted languages
    /// such as Spanish get English.
    /// </summary>
    public string GetReStoreText()
    {
        if (sl == SystemLanguage.ChineseSimplified)
        {
            return "恢复购买";
        }
        else if (sl == SystemLanguage.Chinese)
        {
            return "恢复购买";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "恢復購買";
        }
        else if (sl == SystemLanguage.German)
        {
            return "wiederherstellen";
        }
        else if (sl == SystemLanguage.Korean)
        {
            return "복원";
        }
        else if (sl == SystemLanguage.French)
        {
            return "restaurer";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "後で復元";
        }
        else if (sl == SystemLanguage.Russian)
        {
            return "ребай";
        }
        else
        {
            return "Restore Purchase";
        }
    }

    /// <summary>
    /// Same nine-branch layout as GetReStoreText. Start uses it for the BuyT label.
    /// </summary>
    public string GetPurchaseText()
    {
        if (sl == SystemLanguage.ChineseSimplified)
        {
            return "购买";
        }
        else if (sl == SystemLanguage.Chinese)
        {
            return "购买";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "購買";
        }
        else if (sl == SystemLanguage.German)
        {
            return "Kauf";
        }
        else if (sl == SystemLanguage.Korean)
        {
            return "구매";
        }
        else if (sl == SystemLanguage.French)
        {
            return "achat";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "購入";
        }
        else if (sl == SystemLanguage.Russian)
        {
            return "купить";
        }
        else
        {
            return "Purchase";
        }
    }

    /// <summary>
    /// Start does not use this method. All three Chinese branches return identical text, so merging
    /// them would not change any result.
    /// </summary>
    public string GetCheckText()
    {
        if (sl == SystemLanguage.ChineseSimplified)
        {
            return "查看";
        }
        else if (sl == SystemLanguage.Chinese)
        {
            return "查看";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "查看";
        }
        else if (sl == SystemLanguage.German)
        {
            return "Ansicht";
        }
        else if (sl == SystemLanguage.Korean)
        {
            return "전망";
        }
        else if (sl == SystemLanguage.French)
        {
            return "vue";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "ビュー";
        }
        else if (sl == SystemLanguage.Russian)
        {
            return "вид";
        }
        else
        {
            return "To View";
        }
    }

    /// <summary>
    /// Start uses it for AllTipsT. Simplified and generic Chinese share one condition, and
    /// Traditional Chinese gets its own string.
    /// </summary>
    public string GetAllTips()
    {
        if (sl == SystemLanguage.ChineseSimplified || sl == SystemLanguage.Chinese)
        {
            return "购买所有关卡的提示";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "購買所有關卡的提示";
        }
        else if (sl == SystemLanguage.German)
        {
            return "Kauftipps für alle Ebenen der";
        }
        else if (sl == SystemLanguage.Korean)
        {
            return "모든 수준에 대한 팁을 구매";
        }
        else if (sl == SystemLanguage.French)
        {
            return "Conseils d'achat pour tous les niveaux";
        }else if (sl == SystemLanguage.Japanese)
        {
            return "のすべてのレベルのためのヒントを購入";
        }
        else if (sl == SystemLanguage.Russian)
        {
            return "Покупка Советы для всех уровней";
        }
        else
        {
            return "Buy all tips in this game";
        }
    }

    /// <summary>
    /// Start does not use this method. The Simplified and Traditional Chinese strings differ in
    /// length, so a change to one does not carry over to the other.
    /// </summary>
    public string GetNowTips()
    {
        if (sl == SystemLanguage.ChineseSimplified)
        {
            return "当前提示";
        }
        else if (sl == SystemLanguage.Chinese)
        {
            return "当前提示";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "當前場景提示";
        }
        else if (sl == SystemLanguage.German)
        {
            return "Die aktuelle Szene-Tipps";
        }
        else if (sl == SystemLanguage.Korean)
        {
            return "현재 장면 팁";
        }
        else if (sl == SystemLanguage.French)
        {
            return "Les Conseils de la scène en cours";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "現在のシーンのヒント";
        }
        else if (sl == SystemLanguage.Russian)
        {
            return "Текущие советы сцены";
        }
        else
        {
            return "Tips of the current scene";
        }
    }

    /// <summary>
    /// Start does not use this method. It needs sl set in advance, like every other method here
    /// that is not static.
    /// </summary>
    public string GetFreeTipsText()
    {
        if (sl == SystemLanguage.ChineseSimplified)
        {
            return "免费提示";
        }
        else if (sl == SystemLanguage.Chinese)
        {
            return "免费提示";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "免費提示";
        }
        else if (sl == SystemLanguage.German)
        {
            return "Kostenlose Tipps";
        }
        else if (sl == SystemLanguage.Korean)
        {
            return "무료 팁";
        }
        else if (sl == SystemLanguage.French)
        {
            return "Conseils gratuits";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "無料のヒント";
        }
        else if (sl == SystemLanguage.Russian)
        {
            return "Бесплатные советы";
        }
        else
        {
            return "Free Tips";
        }
    }

    /// <summary>
    /// Filled into the GTP label. Russian is covered here, unlike in several of the static helpers
    /// further down.
    /// </summary>
    public string GetGiveEvaText()
    {
        if (sl == SystemLanguage.ChineseSimplified)
        {
            return "去评价";
        }
        else if (sl == SystemLanguage.Chinese)
        {
            return "去评价";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "去評價";
        }
        else if (sl == SystemLanguage.German)
        {
            return "bewerten";
        }
        else if (sl == SystemLanguage.Korean)
        {
            return "평가하기";
        }
        else if (sl == SystemLanguage.French)
        {
            return "pour évaluer";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "評価する";
        }
        else if (sl == SystemLanguage.Russian)
        {
            return "оценивать";
        }
        else
        {
            return "To evaluate";
        }
    }

    /// <summary>
    /// Start does not use this method. It is an instance method with the same nine languages as
    /// GetGiveEvaText.
    /// </summary>
    public string GetPJT()
    {
        if (sl == SystemLanguage.ChineseSimplified)
        {
            return "给五星好评看免费提示";
        }
        else if (sl == SystemLanguage.Chinese)
        {
            return "给五星好评看免费提示";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "給五星好評看免費提示";
        }
        else if (sl == SystemLanguage.German)
        {
            return "Fünf-Sterne-Lob ,Siehe kostenlose Tipps";
        }
        else if (sl == SystemLanguage.Korean)
        {
            return "다섯 성급 칭찬 , 무료 도움말을 참조";
        }
        else if (sl == SystemLanguage.French)
        {
            return "éloges Cinq étoiles , Voir conseils gratuits";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "五つ星の賞賛,無料のヒントを参照してください。";
        }
        else if (sl == SystemLanguage.Russian)
        {
            return "Пятизвездочный похвалы，Смотрите бесплатные советы";
        }
        else
        {
            return "Please give us a five-star rating to get the free tips";
        }
    }

    /// <summary>
    /// Supplies the word that Start joins with " X 6" for the GoldT label. German and unlisted
    /// languages both return the same English word.
    /// </summary>
    public string GetGoldText()
    {
        if (sl == SystemLanguage.ChineseSimplified)
        {
            return "金币";
        }
        else if (sl == SystemLanguage.Chinese)
        {
            return "金币";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "金幣";
        }
        else if (sl == SystemLanguage.German)
        {
            return "Gold";
        }
        else if (sl == SystemLanguage.Korean)
        {
            return "금";
        }
        else if (sl == SystemLanguage.French)
        {
            return "or";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "貨幣";
        }
        else if (sl == SystemLanguage.Russian)
        {
            return "богатство";
        }
        else
        {
            return "Gold";
        }
    }

    /// <summary>
    /// Static, so other classes can call it directly. While PJSwitch.switchOpen is true it returns
    /// the five-coin offer; while it is false it returns PJToIfYouLike's text instead. Russian is
    /// not listed in the open branch, so it falls to English there.
    /// </summary>
    public static string PJToGetCoins()
    {
        // Refreshes the shared field, so the result follows the current system language even when
        // no Language component has run Start.
        sl = Application.systemLanguage;
        // Read on every call, so a change to the flag affects the next caption this method builds.
        // Labels already filled by Start keep their old text.
        if (PJSwitch.switchOpen)
        {
            if (sl == SystemLanguage.ChineseSimplified)
            {
                return "给五星好评送5金币";
            }else if (sl == SystemLanguage.Chinese)
            {
                return "给五星好评送5金币";
            }
            else if (sl == SystemLanguage.ChineseTraditional)
            {
                return "給五星好評送5金幣";
            }
            else if (sl == SystemLanguage.German)
            {
                return "Um das Fünf-Sterne-Lob zu senden 5 Goldmünzen";
            }
            else if (sl == SystemLanguage.Korean)
            {
                return "5 금화를 보내 5 성급 칭찬에";
            }
            else if (sl == SystemLanguage.French)
            {
                return "À la louange cinq étoiles pour envoyer 5 pièces d'or";
            }
            else if (sl == SystemLanguage.Japanese)
            {
                return "5つの金のコインを送るために5つ星の賞賛に";
            }
            else
            {
                return "To the five-star praise you will get 5 gold coins";
            }
        }
        else
        {
            // PJToIfYouLike reloads sl again. The value is the same, so the delegated text matches
            // the language chosen here.
            return PJToIfYouLike();
        }
       
    }

    /// <summary>
    /// Static and reloads sl first. Start uses it for the WARNING label. The coin count is written
    /// inside each string, so changing the cost means editing all nine branches.
    /// </summary>
    public static string GetEachTipsText()
    {
        sl = Application.systemLanguage;
        if (sl == SystemLanguage.ChineseSimplified)
        {
            return "五个金币可以解锁一页提示";
        }
        else if (sl == SystemLanguage.Chinese)
        {
            return "五个金币可以解锁一页提示";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "五個金幣可以解鎖一頁提示";
        }
        else if (sl == SystemLanguage.German)
        {
            return "Die Freischaltung jeder Seite erfordert 5 Goldmünzen";
        }
        else if (sl == SystemLanguage.Korean)
        {
            return "각 페이지의 잠금을 해제하려면 5 개의 금화가 필요합니다.";
        }
        else if (sl == SystemLanguage.French)
        {
            return "Débloquer chaque page nécessite 5 pièces d'or";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "各ページのロックを解除するには5個の金貨が必要です";
        }
        else if (sl == SystemLanguage.Russian)
        {
            return "5 золото отпереть один подсказка";
        }
        else
        {
            return "Each tips can be unlocked with 5 gold coins";
        }
    }

    /// <summary>
    /// Only Chinese variants and Japanese are localized; every other language, including Russian,
    /// German and Korean, gets English. PJToGetCoins returns this text while its flag is off.
    /// </summary>
    static public string PJToIfYouLike()
    {
        sl = Application.systemLanguage;
        if (sl == SystemLanguage.ChineseSimplified)
        {
            return "如果您喜欢我们的游戏，可以点击此处去评价";
        }
        else if (sl == SystemLanguage.Chinese)
        {
            return "如果您喜欢我们的游戏，可以点击此处去评价";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "如果您喜歡我們的遊戲，可以點擊此處去評價";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "あなたは私たちのゲームが好きなら、あなたは評価するにはこちらをクリックすることができます";
        }
        else
        {
            return "Click here to evaluate if you like this game";
        }
    }

    /// <summary>
    /// Static helper for the Video1T label. It reloads sl and covers the nine languages.
    /// </summary>
    static public string GetVedioRewardText()
    {
        sl = Application.systemLanguage;
        if (sl == SystemLanguage.ChineseSimplified)
        {
            return "看视频可获得奖励";
        }
        else if (sl == SystemLanguage.Chinese)
        {
            return "看视频可获得奖励";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "看視頻可獲得獎勵";
        }
        else if (sl == SystemLanguage.German)
        {
            return "Sehen Sie sich das Video Anreize";
        }
        else if (sl == SystemLanguage.Korean)
        {
            return "비디오 가능한 인센티브를보기";
        }
        else if (sl == SystemLanguage.French)
        {
            return "Regardez les incitations disponibles vidéo";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "ビデオ可能なインセンティブを見ます";
        }
        else if (sl == SystemLanguage.Russian)
        {
            return "Смотрите видео доступные стимулы";
        }
        else
        {
            return "Watch the video to get rewards";
        }
    }

    /// <summary>
    /// Static helper for the Video2T label. It folds ChineseSimplified and Chinese into one
    /// condition and has no Russian branch, so Russian falls to English.
    /// </summary>
    static public string GetVedioRewardText3()
    {
        sl = Application.systemLanguage;
        if (sl == SystemLanguage.ChineseSimplified || sl == SystemLanguage.Chinese)
        {
            return "看视频并下载游戏获得双倍奖励";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "看視頻並下載遊戲獲得雙倍獎勵";
        }
        else if (sl == SystemLanguage.German)
        {
            return "Sehen Sie das Video und laden Sie das Spiel eine doppelte Belohnung zu erhalten";
        }
        else if (sl == SystemLanguage.Korean)
        {
            return "동영상보기 및 이중 보상을 얻을 수있는 게임을 다운로드";
        }
        else if (sl == SystemLanguage.French)
        {
            return "Regardez la vidéo et télécharger le jeu pour obtenir une double récompense";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "ビデオを見ると二重の報酬を得るためにゲームをダウンロード";
        }
        else
        {
            return "Watch the video and download the game to get double reward";
        }
    }

    /// <summary>
    /// Start does not use this method. Because it is static and reloads sl, another script can show
    /// this message without a Language instance. Russian falls to English.
    /// </summary>
    static public string ADNotReady()
    {
        sl = Application.systemLanguage;
        if (sl == SystemLanguage.ChineseSimplified)
        {
            return "广告尚未准备好，请稍等片刻";
        }
        else if (sl == SystemLanguage.Chinese)
        {
            return "广告尚未准备好，请稍等片刻";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "廣告尚未準備好，請稍等片刻";
        }
        else if (sl == SystemLanguage.German)
        {
            return "Werbung ist noch nicht bereit, bitte warten";
        }
        else if (sl == SystemLanguage.Korean)
        {
            return "광고는 아직 준비가되지 않았 기다려주십시오";
        }
        else if (sl == SystemLanguage.French)
        {
            return "La publicité est pas encore prêt, s'il vous plaît attendre";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "広告はまだ準備ができていない、しばらくお待ちください";
        }
        else
        {
            return "Advertisement is not ready,please wait for a while";
        }
    }
    /// <summary>
    /// Unlike ADNotReady, this is an instance method that does not reload sl. A caller needs a
    /// Language instance, and sl must already be set for the result to match the device.
    /// </summary>
    public string TimesOut()
    {
        if (sl == SystemLanguage.ChineseSimplified)
        {
            return "观看视频广告的次数已经用完了。";
        }
        else if (sl == SystemLanguage.Chinese)
        {
            return "观看视频广告的次数已经用完了。";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "觀看視頻廣告的次數已經用完了。";
        }
        else if (sl == SystemLanguage.German)
        {
            return "Die Anzahl der Beobachtungsvideos AD wurde ausgelaufen.";
        }
        else if (sl == SystemLanguage.Korean)
        {
            return "동영상 시청 횟수가 다되었습니다.";
        }
        else if (sl == SystemLanguage.French)
        {
            return "Le nombre de fois de regarder la vidéo AD a été épuisé.";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "ビデオADの視聴回数がなくなった。";
        }
        else
        {
            return "The number of times of watching video AD has been run out.";
        }
    }

    /// <summary>
    /// Start inserts this result in front of the UnlockT label's existing text. Korean, French and
    /// Russian devices get English.
    /// </summary>
    public string UnlockLevelText()
    {
        if (sl == SystemLanguage.ChineseSimplified)
        {
            return "提前解锁";
        }
        else if (sl == SystemLanguage.Chinese)
        {
            return "提前解锁";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "提前解鎖";
        }
        else if (sl == SystemLanguage.German)
        {
            return "Schalte Voraus";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "アンロック";
        }
        else
        {
            return "Unlock";
        }
    }

    /// <summary>
    /// Used for the UnLockWarningT label. Only Chinese and Japanese are localized.
    /// </summary>
    public string UnlockBeforeText()
    {
        if (sl == SystemLanguage.ChineseSimplified)
        {
            return "请先完成上一关内容";
        }
        else if (sl == SystemLanguage.Chinese)
        {
            return "请先完成上一关内容";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "請先完成上一關內容";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "先の完成で関内容";
        }
        else
        {
            return "Please finish the previous level";
        }
    }

    /// <summary>
    /// Shares its name with the EscapePJT label it fills in Start. All languages except Chinese and
    /// Japanese get English.
    /// </summary>
    public string EscapePJT()
    {
        if (sl == SystemLanguage.ChineseSimplified || sl == SystemLanguage.Chinese)
        {
            return "感谢您下载我的游戏，您可以点击下方的按钮进行评价";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "感謝您下載我的遊戲，您可以點擊下方的按鈕進行評價";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "私のゲームをダウンロードいただきありがとうございます、あなたは評価するために、下のボタンをクリックすることができます";
        }
        else
        {
            return "Thank you for downloading my game, you can click on the button below to evaluate";
        }
    }

    /// <summary>
    /// Fills the GetText label. Simplified and Traditional Chinese differ: only the Simplified
    /// string ends with a colon.
    /// </summary>
    public string YouWillGet()
    {
        if (sl == SystemLanguage.ChineseSimplified || sl == SystemLanguage.Chinese)
        {
            return "您将获得：";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "您將獲得";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "報酬：";
        }
        else
        {
            return "You will get:";
        }
    }

    /// <summary>
    /// Used for the MFT label, with the same Chinese, Japanese and English split as the methods
    /// around it.
    /// </summary>
    public string PJUnlockTips()
    {
        if (sl == SystemLanguage.ChineseSimplified || sl == SystemLanguage.Chinese)
        {
            return "评价后即可查看免费提示";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "評價後即可查看免費提示";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "評価後、無料のヒントを見ることができます";
        }
        else
        {
            return "You will get the free tips after giving us feedback.";
        }
    }

    /// <summary>
    /// Fills the GetGoldT label. The coin count is written inside all four strings, so changing the
    /// amount means editing each branch.
    /// </summary>
    public string TwentyGolds()
    {
        if (sl == SystemLanguage.ChineseSimplified || sl == SystemLanguage.Chinese)
        {
            return "20个金币";
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            return "20個金幣";
        }
        else if (sl == SystemLanguage.Japanese)
        {
            return "20個の金貨を得る";
        }
        else
        {
            return "Get 20 gold coins";
        }
    }
}
