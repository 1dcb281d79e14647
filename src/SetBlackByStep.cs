/*
 * 0.2 s after Start, shows black if stepBlack passes and hides it otherwise.
 */
using UnityEngine;

public class SetBlackByStep : MonoBehaviour {
    public GameObject black;
    public string stepBlack;
    public string stepWhite;
	// Use this for initialization
	void Start () {
        Invoke("Sets", 0.2f);
    }
    void Sets()
    {
        if (Steps.CheckStep(stepBlack))
        {
            black.SetActive(true);
        }
        else
        {
            black.SetActive(false);
        }
        // Checked last, so a passing stepWhite hides black even when stepBlack also passes.
        if (Steps.CheckStep(stepWhite))
        {
            black.SetActive(false);
        }
    }
}
