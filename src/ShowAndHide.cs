/*
 * Provides one static routine that applies the outcome of a solved puzzle and records it in
 * GameSave. It destroys and activates children found by path under the named scene below
 * PanelManager.mainRoot, destroys the listed tools and saves the tool state. It then activates and
 * fades in the open targets, and removes the close targets by fading, shrinking or immediate
 * destruction.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ShowAndHide : MonoBehaviour
{
    //场景根节点名
    //被关闭场景子物体路径
    //被打开场景子物体路径
    //被打开的场景
    //被关闭的场景

    public static void ShowHide(string sceneName, List<string> paths_Close, List<string> paths_Open, List<GameObject> openTargets, List<GameObject> closeTargets, bool doFade, bool doScale, List<string> destoryToolNames)
    {
        if (!string.IsNullOrEmpty(sceneName))
        {
            if (paths_Close.Count > 0)
            {
                foreach (var path in paths_Close)
                {
                    // Each path is saved even when the object is not found, prefixed with "Mains/"
                    // and the scene name; for example, scene Room1 and path Door give
                    // Mains/Room1/Door.
                    Transform tr = PanelManager.mainRoot.Find(sceneName + "/" + path);
                    if (tr != null)
                        Destroy(tr.gameObject);
                    GameSave.instance.SaveDeletePath("Mains/" + sceneName + "/" + path);
                }
            }

            if (paths_Open.Count > 0)
            {
                foreach (var path in paths_Open)
                {
                    Transform tr = PanelManager.mainRoot.Find(sceneName + "/" + path);
                    Debug.Log(path);
                    if (tr != null)
                        tr.gameObject.SetActive(true);
                    GameSave.instance.SaveOpenPath("Mains/" + sceneName + "/" + path);
                }
            }
        }

        // The tool state is saved once, after all listed tools are handled, and only when the list
        // is non-empty.
        if (destoryToolNames.Count > 0)
        {
            foreach (var name in destoryToolNames)
            {
                var tr = Tools.ToolRoot.Find(name);
                if (tr != null)
                {
                    tr.GetComponent<ClickOnTools>().DestoryTool();
                }
            }
            GameSave.instance.SaveTools();
        }


        if (openTargets.Count > 0)
        {
            foreach (var go in openTargets)
            {
                if (go == null)
                    continue;
                go.SetActive(true);
                GameSave.instance.SaveOpenPath(GameSave.GetEntirePath(go.transform));
                var image = go.GetComponent<MaskableGraphic>();
                if (image != null)
                {
                    // Alpha is set to zero first, so the 0.2-second fade starts from transparent
                    // while keeping the graphic's RGB.
                    var rawColor = image.color;
                    image.color = new Color(rawColor.r, rawColor.g, rawColor.b, 0);
                    image.DOFade(1, 0.2f);
                }
            }
        }

        if (closeTargets.Count > 0)
        {
            foreach (var go in closeTargets)
            {
                if (go != null)
                {
                    // The delete path is saved before any animation, so it is recorded even though
                    // destruction happens later.
                    GameSave.instance.SaveDeletePath(GameSave.GetEntirePath(go.transform));
                    if (doFade)
                    {
                        var image = go.GetComponent<MaskableGraphic>();
                        if (image != null)
                        {
                            // Raycasts are turned off so the fading object stops taking clicks.
                            // The object is destroyed when the fade tween is killed, which DOTween
                            // also does on completion.
                            image.raycastTarget = false;
                            image.DOFade(0, 0.2f).OnKill(() =>
                            {
                                Destroy(go);
                            });
                        }
                        // GetComponentsInChildren includes the object itself, so its own graphic
                        // is matched here as well.
                        if (go.transform.childCount > 0)
                        {
                            var images = go.GetComponentsInChildren<MaskableGraphic>();
                            foreach (var im in images)
                            {
                                im.raycastTarget = false;
                                im.DOFade(0, 0.2f);
                            }
                        }
                    }
                    else if (doScale)
                    {
                        // In the scale branch, the open targets are activated again once the
                        // shrink ends, before the object is destroyed.
                        go.transform.DOScale(0, 0.2f).OnKill(() =>
                        {
                            if (openTargets.Count > 0)
                            {
                                foreach (var go1 in openTargets)
                                {
                                    go1.SetActive(true);
                                }
                            }
                            Destroy(go);
                        });

                    }
                    else
                    {
                        Destroy(go);
                    }

                }
            }

        }
    }


}
