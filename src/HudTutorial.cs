/*
 * Drives the tutorial pages and the tutorial replay screen from the TutorialIndex stat. Indexes 0
 * to 2 pick a page; an index equal to kTutorialCount ends the tutorial and goes straight to
 * in-game play. While a page is up, a tap hides it and one frame later shows the in-game HUD in
 * tutorial mode. At game over, HudInGame asks through the Hud whether a tutorial is active, then
 * requests the tutorial replay. On that screen, Replay reloads the same page, and Next advances
 * the index and reloads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using System;

public class HudTutorial : MonoBehaviour {
    /// <summary>
    /// Number of pages; a TutorialIndex equal to this means the tutorial is finished.
    /// </summary>
    public const int kTutorialCount = 3;

    /// <summary>
    /// Reported through OnIsTutorialActiveRequest. It is set only by OnShow on an unfinished
    /// tutorial, so it stays false once the index reaches kTutorialCount.
    /// </summary>
    private bool mIsTutorialActive = false;

    private GameObject mGameObject;
    /// <summary>
    /// The pages and buttons are looked up in OnShow rather than in Awake, so DelayShowReplay,
    /// OnTapButton and ShowPage depend on OnShow having run first.
    /// </summary>
    private GameObject mPage0;
    private GameObject mPage1;
    private GameObject mPage2;
    private GameObject mReplay;

    private RectTransform mPageTextRect;
    private RectTransform mReplayTextRect;
    private RectTransform mReplayButtonsRect;

    private NoButtonEvents mTapButton;
    private NoButtonEvents mReplayButton;
    private NoButtonEvents mNextButton;

    private void Awake() {
        mGameObject = transform.FindChild("Canvas/Tutorial").gameObject;
        mGameObject.SetActive(false);

        mReplayTextRect = transform.FindChild("Canvas/Tutorial/Replay/Text").GetComponent<RectTransform>();
        mReplayButtonsRect = transform.FindChild("Canvas/Tutorial/Replay/Buttons").GetComponent<RectTransform>();

        Hud hud = GetComponent<Hud>();
        hud.HandleShowTutorial += OnShow;
        hud.HandleIsTutorialActiveRequest += OnIsTutorialActiveRequest;
        hud.HandleShowTutorialReplay += OnShowTutorialReplay;
    }

    private IEnumerator DelayShowInGame() {
        // Waits one frame after hiding the tutorial panel before the in-game HUD is shown, and
        // passes true so that play starts without a first tap.
        yield return null;

        GetComponent<Hud>().FireShowInGame(true);
    }

    private IEnumerator DelayShowReplay() {
        yield return new WaitForSeconds(0.5f);

        if (Application.isEditor) {
            NoInputKey.Instance().AddEvent(KeyCode.DownArrow, NoInputKey.Type.kDown, OnDownArrowReplay);
        }

        NoTween.Instance().AddTween(NoTween.Type.kBounce, 0.25f, OnTweenReplayText);
        NoTween.Instance().AddTween(NoTween.Type.kEaseIn, 0.25f, OnTweenReplayButtons);
        mGameObject.SetActive(true);
        // The replay view hides the tap button and every page and shows only the Replay group
        // inside the reactivated panel.
        mTapButton.gameObject.SetActive(false);
        mPage0.SetActive(false);
        mPage1.SetActive(false);
        mPage2.SetActive(false);
        mReplay.SetActive(true);
        NoSound.sInstance.Play("Whoosh");
    }

    private void OnDownArrowShow() {
        OnTapButton(null);
    }

    private void OnDownArrowReplay() {
        OnNextButton(null);
    }

    /// <summary>
    /// Answers the Hud's ref query by writing the current flag into the caller's variable.
    /// </summary>
    private void OnIsTutorialActiveRequest(ref bool inT) {
        inT = mIsTutorialActive;
    }

    private void OnNextButton(PointerEventData inT) {
        NoStatInt index = NoStats.Instance().GetIntStat("TutorialIndex");
        // Advances the page for the next load; after page 2 the index becomes 3, so the next
        // OnShow ends the tutorial.
        index.SetStat(index.value + 1, false);

        if (Application.isEditor) {
            NoInputKey.Instance().RemoveEvent(KeyCode.DownArrow, NoInputKey.Type.kDown, OnDownArrowReplay);
        }

        Game.sInstance.FireReload();
    }

    /// <summary>
    /// Reloads without touching TutorialIndex, so the same page shows again.
    /// </summary>
    private void OnReplayButton(PointerEventData inT) {
        if (Application.isEditor) {
            NoInputKey.Instance().RemoveEvent(KeyCode.DownArrow, NoInputKey.Type.kDown, OnDownArrowReplay);
        }
        Game.sInstance.FireReload();
    }

    private void OnShow() {
        // Tutorial mode is switched on first and switched off again at once if every page has been
        // seen.
        Game.sInstance.FireIsTutorial(true);

        NoStatInt index = NoStats.Instance().GetIntStat("TutorialIndex");
        int pageIndex = index.value;
        // With kTutorialCount at 3, a stored index of 3 skips the pages and starts normal play by
        // passing false to the in-game HUD.
        if (pageIndex == kTutorialCount) {
            Game.sInstance.FireIsTutorial(false);
            GetComponent<Hud>().FireShowInGame(false);
            return;
        }

        mIsTutorialActive = true;

        mPage0 = transform.FindChild("Canvas/Tutorial/Page0").gameObject;
        mPage1 = transform.FindChild("Canvas/Tutorial/Page1").gameObject;
        mPage2 = transform.FindChild("Canvas/Tutorial/Page2").gameObject;
        mReplay = transform.FindChild("Canvas/Tutorial/Replay").gameObject;

        mTapButton = mGameObject.transform.FindChild("TapButton").GetComponent<NoButtonEvents>();
        mReplayButton = mGameObject.transform.FindChild("Replay/Buttons/Replay").GetComponent<NoButtonEvents>();
        mNextButton = mGameObject.transform.FindChild("Replay/Buttons/Next").GetComponent<NoButtonEvents>();

        mGameObject.SetActive(true);

        Game.sInstance.FireLevelIncrementOff();

        mTapButton.HandlePointerUp += OnTapButton;
        mReplayButton.HandlePointerUp += OnReplayButton;
        mNextButton.HandlePointerUp += OnNextButton;

        if (Application.isEditor) {
            NoInputKey.Instance().AddEvent(KeyCode.DownArrow, NoInputKey.Type.kDown, OnDownArrowShow);
        }

        ShowPage(pageIndex);
    }

    private void OnShowTutorialReplay() {
        StartCoroutine(DelayShowReplay());
    }

    private void OnTapButton(PointerEventData inT) {
        if (Application.isEditor) {
            NoInputKey.Instance().RemoveEvent(KeyCode.DownArrow, NoInputKey.Type.kDown, OnDownArrowShow);
        }

        // Removes itself, so a second tap cannot start the in-game HUD twice.
        mTapButton.HandlePointerUp -= OnTapButton;

        mGameObject.SetActive(false);

        mPage0.SetActive(false);
        mPage1.SetActive(false);
        mPage2.SetActive(false);

        StartCoroutine(DelayShowInGame());
    }

    private void ShowPage(int inPage) {
        mPage0.SetActive(false);
        mPage1.SetActive(false);
        mPage2.SetActive(false);

        // Any value other than 0, 1 or 2 leaves every page hidden and leaves mPageTextRect as it
        // was.
        switch (inPage) {
            case 0: {
                    mPage0.SetActive(true);
                    mPageTextRect = mPage0.transform.FindChild("Text").GetComponent<RectTransform>();
                }
                break;
            case 1: {
                    mPage1.SetActive(true);
                    mPageTextRect = mPage1.transform.FindChild("Text").GetComponent<RectTransform>();
                }
                break;
            case 2: {
                    mPage2.SetActive(true);
                    mPageTextRect = mPage2.transform.FindChild("Text").GetComponent<RectTransform>();
                }
                break;
        }

        NoSound.sInstance.Play("Whoosh");

        NoTween.Instance().AddTween(NoTween.Type.kBounce, 0.2f, OnTweenTutorialText);
    }

    private void OnTweenTutorialText(float inT) {
        Vector3 scale = new Vector3(1.0f, 1.0f, 1.0f);
        scale *= inT;
        // The tween value scales the current page's text, from 0 up to full size.
        mPageTextRect.localScale = scale;
    }

    private void OnTweenReplayText(float inT) {
        Vector3 scale = new Vector3(1.0f,1.0f,1.0f);

        mReplayTextRect.localScale = scale * inT;
    }

    private void OnTweenReplayButtons(float inT) {
        Vector3 start = new Vector3(160.0f, 20.0f, 0.0f);
        Vector3 end = new Vector3(-20.0f, 20.0f, 0.0f);

        // Slides from x 160 to -20 at y 20; at 0.5 the x is 70.
        mReplayButtonsRect.anchoredPosition3D = Vector3.Lerp(start, end, inT);
    }
}
