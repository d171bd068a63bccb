/*
 * Start runs as a coroutine. If the IsTitleShown stat is already true, it goes straight to the
 * tutorial. Otherwise it waits half a second, shows and bounces the title, waits for a tap (or the
 * down arrow in the editor), and records the stat. A tap hides the title, stops its tween, removes
 * its handlers and asks the Hud to show the tutorial one frame later.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.EventSystems;

public class HudTitle : MonoBehaviour {
    private RectTransform mTitleRect;

	private IEnumerator Start () {
        NoStatBool isTitleShown = NoStats.Instance().GetBoolStat("IsTitleShown");
        if (isTitleShown.value) {
            GetComponent<Hud>().FireShowTutorial();
        } else {
            yield return new WaitForSeconds(0.5f);

            NoSound.sInstance.Play("Whoosh");

            transform.FindChild("Canvas/Title").gameObject.SetActive(true);
            mTitleRect = transform.FindChild("Canvas/Title/Title").GetComponent<RectTransform>();
            NoTween.Instance().AddTween(NoTween.Type.kBounce, 0.2f, OnTween);
            transform.FindChild("Canvas/Title/TapButton").GetComponent<NoButtonEvents>().HandlePointerUp += OnTap;

            if (Application.isEditor) {
                NoInputKey.Instance().AddEvent(KeyCode.DownArrow, NoInputKey.Type.kDown, OnDownArrow);
            }

            // Recorded as soon as the title appears, not on tap, so any later run of Start skips
            // the title.
            isTitleShown.SetStat(true, false);
        }
	}

    private IEnumerator DelayNextHud() {
        // Waits one frame so the title's deactivation and handler removal take effect before the
        // tutorial reacts.
        yield return null;
        GetComponent<Hud>().FireShowTutorial();
    }

    private void OnDownArrow() {
		OnTap(null);
	}

    private void OnTap(PointerEventData inT) {
        transform.FindChild("Canvas/Title/TapButton").GetComponent<NoButtonEvents>().HandlePointerUp -= OnTap;
        transform.FindChild("Canvas/Title").gameObject.SetActive(false);
        // Stops the tween so OnTween no longer writes to the hidden title's scale.
        NoTween.Instance().RemoveTween(OnTween);

        if (Application.isEditor) {
            NoInputKey.Instance().RemoveEvent(KeyCode.DownArrow, NoInputKey.Type.kDown, OnDownArrow);
        }

        StartCoroutine(DelayNextHud());
    }

    private void OnTween(float inFloat) {
        Vector3 scale = new Vector3(1.0f, 1.0f, 1.0f);
        scale *= inFloat;
        mTitleRect.localScale = scale;
    }
}
