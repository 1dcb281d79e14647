/*
 * Shows a spinning wheel and a looping "Loading..." typing animation, then after two seconds
 * starts loading the scene with build index 2 asynchronously.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingScene : MonoBehaviour
{
    public GameObject loading;

    private void Start()
    {
        StartCoroutine(ClickToStartGame());
    }

    IEnumerator ClickToStartGame()
    {
        StartCoroutine(RotateForever(transform.Find("Wheel/Wheel")));
        Text t = transform.Find("Wheel/Text").GetComponent<Text>();
        t.font = Resources.Load<Font>("AaWanWan");
        t.DOText("Loading...", 1f).SetLoops(-1);
        yield return new WaitForSeconds(2f);
        SceneManager.LoadSceneAsync(2);
    }

    IEnumerator RotateForever(Transform tr)
    {
        Debug.Log(tr.name);
        while (true)
        {
            // Each two-second cycle turns the wheel to 180 and then 360 degrees on z, taking one
            // second for each half-turn.
            tr.DORotate(new Vector3(0, 0, 180), 1f).OnComplete(() => { tr.DORotate(new Vector3(0, 0, 360), 1f); });
            yield return new WaitForSeconds(2f);
        }
    }
}
