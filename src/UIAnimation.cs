/*
 * Is created lazily as a single object that survives scene loads, and runs coroutines that tween
 * one Vector3 property from a start value to an end value over a time, after an optional delay.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The panels' tweens. Made on first use and kept across scene loads.
/// </summary>
public class UIAnimation : MonoBehaviour {
    private static UIAnimation instance;

    public static UIAnimation Instance {
        get {
            // Once the object is made, later calls reuse it; DontDestroyOnLoad stops LoadScene
            // from destroying it.
            if(instance == null) {
                GameObject go = new GameObject("UIAnimation");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<UIAnimation>();
            }
            return instance;
        }
    }

    public void TransformPosition(RectTransform rect, Vector3 from, Vector3 to, float time, float delay = 0) {
        StartCoroutine(Tween(value => rect.localPosition = value, from, to, time, delay));
    }

    //pops the tip in
    public void TipViewAni(RectTransform rect) {
        StartCoroutine(Tween(value => rect.localScale = value, Vector3.zero, Vector3.one, 0.2f, 0));
    }

    IEnumerator Tween(Action<Vector3> set, Vector3 from, Vector3 to, float time, float delay) {
        if(delay > 0) yield return new WaitForSeconds(delay);
        // Progress grows by scaled frame time, so a tween stalls while the time scale is 0. With
        // 0.02 s frames, a 0.2 s tween takes about ten steps. A time of 0 skips the loop and sets
        // the end value at once.
        for(float passed = 0; passed < time; passed += Time.deltaTime) {
            set(Vector3.Lerp(from, to, passed / time));
            yield return null;
        }
        set(to);
    }
}
