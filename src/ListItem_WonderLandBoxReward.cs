/*
 * Floating reward text that appears at full opacity and waits delay seconds. It then fades out
 * while rising 100 units over 0.25 seconds, and destroys its own object when the move tween
 * finishes. The text field must be set before Begin is called.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ListItem_WonderLandBoxReward : MonoBehaviour {

    public string text;
    private UILabel myText;
    private UISprite mySprite;

    void Awake() {
        mySprite = GetComponent<UISprite>();
        myText = GetComponentInChildren<UILabel>();
    }

    public void Begin(float delay) {
        StartCoroutine(DoTween(delay));
    }

    private IEnumerator DoTween(float delay) {
        myText.text = text;
        mySprite.alpha = 1f;
        float startTime = Time.time;
        // Elapsed time is checked at each frame end, so a delay of zero or less skips the wait.
        while (Time.time - startTime < delay) {
            yield return new WaitForEndOfFrame();
        }
        TweenAlpha.Begin(gameObject, 0.25f, 0f);
        TweenPosition tp = TweenPosition.Begin(gameObject, 0.25f, transform.localPosition + Vector3.up * 100f);
        tp.eventReceiver = gameObject;
        // When the position tween finishes, it calls OnTweenFinish by name on this object.
        tp.callWhenFinished = "OnTweenFinish";
    }

    private void OnTweenFinish() {
        DestroyImmediate(gameObject);
    }
}
