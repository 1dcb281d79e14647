/*
 * Manages the UI under /Canvas/Panel through a lazily created singleton. GetInstance builds a
 * GameObject carrying the component, caches the root transforms found by name, and unloads unused
 * assets on every call. Load reuses or instantiates a named prefab under a root, then has GameSave
 * reapply its open, delete and hidden records. UnLoadScenes fades or destroys pages, or scales out
 * one registered closeSecondary. The static methods use instance and the roots directly, so
 * GetInstance must run first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PanelManager : MonoBehaviour {
	public static Transform mainRoot;
	public static Transform pageRoot;
	public static Transform panel;
	static PanelManager instance;
	public static PanelManager GetInstance(){
		// The roots are found by fixed child names, which must exist under the panel when this
		// first runs.
		if (instance == null) {
			obj = new GameObject () ;
			obj.name = "UIPanelControl";
			instance = obj.AddComponent<PanelManager> ();
			panel = GameObject.Find ("/Canvas/Panel").transform;
			mainRoot = panel.Find ("Mains");
			pageRoot = panel.Find ("Secondary");
			instance.usingRoot = panel.Find ("Using");
			instance.tipsRoot = panel.Find ("TipsRoot");
			instance.shopRoot = panel.Find ("ShopRoot");
			instance.BackToMain = panel.Find ("BackToMain").gameObject;
		}
		Resources.UnloadUnusedAssets ();
		return instance;
	}
	public Transform usingRoot;
	public Transform tipsRoot;
	public Transform shopRoot;
	[HideInInspector]
	public GameObject BackToMain;
	static GameObject obj = null;
	[HideInInspector]
	public GameObject showingMain;
    public Transform closeSecondary;
    public Transform closeSecondaryBG;
    bool closingSecondary;
    public  GameObject Load(string folderName,string name,Transform tr){
		// Opening a page shows the back button, creating it from a Resources prefab if it is
		// missing. Opening a main hides the current main.
		if (tr == pageRoot) {
			if (BackToMain == null) {
				var tar = Instantiate (Resources.Load ("BackToMain") as GameObject, GameObject.Find ("/Canvas/Panel").transform, false);
				tar.name = "BackToMain";
				BackToMain = tar;
			}
			BackToMain.SetActive (true);
		}
		else if (tr == mainRoot) {
			UnLoadMain ();
		}
		
		// An existing child with this name is reused. Otherwise the prefab loads from
		// folderName/name, or from name alone.
		var child = tr.Find (name); 
		GameObject prefab=child == null ? null : child.gameObject;
		if (prefab == null) {
            if (string.IsNullOrEmpty(folderName))
                prefab = Instantiate(Resources.Load<GameObject>(name), tr, false);
            else
			     prefab = Instantiate (Resources.Load<GameObject> (folderName+"/"+name), tr, false);
		}
		tr.gameObject.SetActive (true);
		prefab.SetActive (true);
		// The rename drops Unity's "(Clone)" suffix, so later Find(name) calls locate this object.
		prefab.name=name;
		
		GameSave.instance.OpenOjs ();
		GameSave.instance.DeletOjs ();
		GameSave.instance.FalseOjs ();
		return prefab;
	}
	IEnumerator DestoryObj(GameObject obj,float time){
		yield return new WaitForSeconds (time);
		Destroy (obj);
	}
    public static void UnLoadScenes(bool destory)
    {
        // This blocks re-entry while a closeSecondary scale-out runs.
        if (instance.closingSecondary)
            return;
       
        // There are three modes. Without closeSecondary, active pages either fade and are
        // destroyed after 0.4s, or fade with VagueMain's alpha zeroed. Otherwise the registered
        // closeSecondary is closed.
        if (destory&&instance.closeSecondary==null)
        {
            for (int i = 0; i < pageRoot.childCount; i++)
            {
                var tar = pageRoot.GetChild(i);
                if (tar.gameObject.activeInHierarchy)
                { 
                    FadeTrs_Hide(tar, false);
                    GetInstance().StartCoroutine(GetInstance().DestoryObj(tar.gameObject, 0.4f)); }
            }
            instance.BackToMain.SetActive(false);
        }
        else if (instance.closeSecondary == null)
        {
            var img = pageRoot.Find("VagueMain").GetComponent<Image>();
            img.color = new Color(img.color.r, img.color.g, img.color.b, 0);
            for (int i = 0; i < pageRoot.childCount; i++)
            {
                var tar = pageRoot.GetChild(i); 
                if (tar.gameObject.activeInHierarchy)
                {
                    FadeTrs_Hide(tar, false);
                }
            }
            instance.BackToMain.SetActive(false);
        }
        else
        {
            instance.closingSecondary = true;
            var tr = instance.closeSecondary;
            tr.DOKill();
            // It is cleared before the tween, so the next call uses page mode.
            instance.closeSecondary = null;
            tr.DOScale(0, 0.2f).OnKill(()=> {
                tr.gameObject.SetActive(false);
                instance.closingSecondary = false;
            });
            if (instance.closeSecondaryBG != null)
            {
                var img = instance.closeSecondaryBG.GetComponent<Image>();
                instance.closeSecondaryBG = null;
                img.DOKill();
                // The original colour is restored after the fade, so the background shows opaque
                // next time.
                var raw = img.color;
                img.DOFade(0, 0.2f).SetEase(Ease.Linear).OnKill(() => {
                    img.color = raw;
                    img.gameObject.SetActive(false);
                });
            }
            
        }
    }
    public static void FadeTrs_Hide(Transform tr,bool active)
    {
        // Inactive transforms and their children are skipped.
        if (tr.gameObject.activeInHierarchy)
        {
            var img = tr.GetComponent<MaskableGraphic>();
            img.DOKill();
            if (img != null)
            {
                var raw = img.color;
                img.DOFade(0, 0.2f).OnKill(() => { 
                    tr.gameObject.SetActive(active); img.color = raw;
                });
            }
            else
            {
                // A transform without a graphic uses a 0.2s scale tween as a timer before it is
                // deactivated.
                tr.DOScaleZ(1, 0.2f).OnComplete(() => {
                    tr.gameObject.SetActive(active);

                });
            }
            if (tr.childCount>0)
            {
                for (int i = 0; i < tr.childCount; i++)
                {
                    // Children are passed true, so they fade but stay active, and only the top
                    // transform takes the given state.
                    FadeTrs_Hide(tr.GetChild(i), true);
                }
            }
        }
    }
    public static void UnLoadUsingTools( bool activeRoot){
		Tools.instance.readingGlass.gameObject.SetActive (false);
		// Index 0 is kept. Each active child shrinks over 0.4s, is destroyed, and then sets
		// usingRoot's active state to activeRoot.
		for (int i = 1; i < instance.usingRoot.childCount; i++) {
			var item = instance.usingRoot.GetChild (i);
			if (item.gameObject.activeInHierarchy) {
				item.DOScale (0, 0.4f).SetEase(Ease.InBack).OnKill (() => {
					Destroy (item.gameObject);
					instance.usingRoot.gameObject.SetActive (activeRoot);
				});
				
			}
		}
	}
	public static void UnLoadMain()
	{
		for (int i = 0; i < mainRoot.childCount; i++) {
			// showingMain ends up as the last active main hidden here.
			if (mainRoot.GetChild (i).gameObject.activeInHierarchy) {
				GetInstance ().showingMain = mainRoot.GetChild (i).gameObject;
				GetInstance().showingMain.SetActive(false);
			}
		}
	}
	public static void DestoryMains()
	{
		for (int i = 0; i < mainRoot.childCount; i++) {
			if (mainRoot.GetChild (i).gameObject.activeInHierarchy) {
				GetInstance ().showingMain = mainRoot.GetChild (i).gameObject;
				Destroy (GetInstance ().showingMain);
			}
		}
	}
}
