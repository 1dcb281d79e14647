/*
 * Coroutine that waits time seconds and then calls ac; run it through StartCoroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Wait : MonoBehaviour {
    public static IEnumerator W(float time,Action ac)
    {
        yield return new WaitForSeconds(time);
        ac();
    }
}
