/*
 * Each time the object is enabled, sets the button's interactable to UnityAD.adReady; the value
 * isn't refreshed while it stays enabled.
 */
using UnityEngine;
using UnityEngine.UI;
public class UnityADInteractable : MonoBehaviour {

    void OnEnable()
    {
        if (!UnityAD.adReady)
        {
            GetComponent<Button>().interactable = false;
        }
        else
        {
            GetComponent<Button>().interactable = true;
        }
    }
}
