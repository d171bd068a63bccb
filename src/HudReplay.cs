/*
 * Shows the replay screen when the Hud raises its show-replay event. After half a second,
 * DelayShow shows a banner and an interstitial, plays a sound, slides both button groups in from
 * the screen edges and bounces the text. Replay reloads with the IsReplay stat set. Skip fires a
 * level decrement, clears IsReplay and reloads. Both set Loader.sType before the reload. The
 * leaderboard and more-games buttons open outside views without leaving the screen. In the editor,
 * the down arrow acts as Replay and the right arrow as Skip.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.EventSystems;

public class HudReplay : MonoBehaviour {
	private GameObject mGameObject;

	private RectTransform mLeftButtonsRect;
	private RectTransform mRightButtonsRect;
	private RectTransform mTextRect;

	private void Awake() {
		mGameObject = transform.FindChild("Canvas/Replay").gameObject;
		// Kept hidden until DelayShow activates it, after its tweens are queued.
		mGameObject.SetActive(false);

		transform.FindChild("Canvas/Replay/RightButtons/Replay").GetComponent<NoButtonEvents>().HandlePointerUp += OnReplayButton;
		transform.FindChild("Canvas/Replay/RightButtons/Skip").GetComponent<NoButtonEvents>().HandlePointerUp += OnSkipButton;
        transform.FindChild("Canvas/Replay/LeftButtons/Leaderboard").GetComponent<NoButtonEvents>().HandlePointerUp += OnLeaderboardButton;
		transform.FindChild("Canvas/Replay/LeftButtons/MoreGames").GetComponent<NoButtonEvents>().HandlePointerUp += OnMoreGamesButton;

		mRightButtonsRect = transform.FindChild("Canvas/Replay/RightButtons").GetComponent<RectTransform>();
		mLeftButtonsRect = transform.FindChild("Canvas/Replay/LeftButtons").GetComponent<RectTransform>();
		mTextRect = transform.FindChild("Canvas/Replay/Text").GetComponent<RectTransform>();

		Hud hud = GetComponent<Hud>();
		hud.HandleShowReplay += OnShow;
    }

    /// <summary>
    /// The half-second wait runs as a coroutine on this component, so it needs the component's
    /// GameObject to stay active.
    /// </summary>
    private IEnumerator DelayShow() {
        yield return new WaitForSeconds(0.5f);

        NoAdsBanner.ShowBanner(false);
        NoAdsChartboost.ShowInterstitial();

        NoSound.sInstance.Play("Whoosh");

        NoTween.Instance().AddTween(NoTween.Type.kEaseIn, 0.125f, OnTweenButtons);
        NoTween.Instance().AddTween(NoTween.Type.kBounce, 0.125f, OnTweenText);

        // Activated after the tweens are added, so the panel first appears at the tweens' starting
        // positions.
        mGameObject.SetActive(true);
    }

    /// <summary>
    /// Both arrow handlers remove both key events, so a second key press cannot trigger another
    /// reload.
    /// </summary>
    private void OnDownArrow() {
		OnReplayButton(null);

        if (Application.isEditor) {
            NoInputKey.Instance().RemoveEvent(KeyCode.DownArrow, NoInputKey.Type.kDown, OnDownArrow);
            NoInputKey.Instance().RemoveEvent(KeyCode.RightArrow, NoInputKey.Type.kDown, OnRightArrow);
        }
	}

    private void OnLeaderboardButton(PointerEventData inT) {
        Debug.Log("Leaderboard");

        string leaderboard = string.Empty;
        if (Application.platform == RuntimePlatform.Android) {
            leaderboard = "YOUR_ANDROID_LEADERBOARD_ID";
        } else if (Application.platform == RuntimePlatform.IPhonePlayer) {
            leaderboard = "YOUR_IOS_LEADERBOARD_ID";
        }
        // The leaderboard opens only when a NoGameCenter instance exists; otherwise the button
        // does nothing beyond the log line.
        if (NoGameCenter.sInstance != null) {
            NoGameCenter.sInstance.OpenLeaderboard(leaderboard, LeaderboardTimeScope.AllTime);
        }
    }

    private void OnMoreGamesButton(PointerEventData inT) {
        Debug.Log("MoreGames");
        Application.OpenURL("market://search?q=pub:Prisavio");
    }

    private void OnRightArrow() {
        OnSkipButton(null);

        if (Application.isEditor) {
            NoInputKey.Instance().RemoveEvent(KeyCode.DownArrow, NoInputKey.Type.kDown, OnDownArrow);
            NoInputKey.Instance().RemoveEvent(KeyCode.RightArrow, NoInputKey.Type.kDown, OnRightArrow);
        }
    }

    private void OnReplayButton(PointerEventData inT) {
        NoAdsBanner.HideBanner();
        // Loader.sType is set before FireReload so that the reload can read which screen chose it.
        Loader.sType = Loader.Type.kReplay;

        NoStatBool isReplay = NoStats.Instance().GetBoolStat("IsReplay");
        // Marks the next load as a replay; HudResults clears this stat again when it is displayed.
        isReplay.SetStat(true, false);

        Game.sInstance.FireReload();
    }

    private void OnSkipButton(PointerEventData inT) {
        NoAdsBanner.HideBanner();
        Loader.sType = Loader.Type.kSkip;

        // The level decrement is fired before the replay flag is cleared and before the reload.
        Game.sInstance.FireDecrementLevel();

        NoStatBool isReplay = NoStats.Instance().GetBoolStat("IsReplay");
        isReplay.SetStat(false, false);

        Game.sInstance.FireReload();
	}

	private void OnShow() {
        // Key events are added as soon as the show event arrives, half a second before the panel
        // becomes visible.
        if (Application.isEditor) {
            NoInputKey.Instance().AddEvent(KeyCode.DownArrow, NoInputKey.Type.kDown, OnDownArrow);
            NoInputKey.Instance().AddEvent(KeyCode.RightArrow, NoInputKey.Type.kDown, OnRightArrow);
        }

        StartCoroutine(DelayShow());
    }

    private void OnTweenText(float inT) {
        Vector3 scale = new Vector3(1.0f, 1.0f, 1.0f);

        mTextRect.localScale = scale * inT;
    }

    private void OnTweenButtons(float inT) {
        Vector3 start = new Vector3(200.0f, 20.0f, 0.0f);
        Vector3 end = new Vector3(-20.0f, 20.0f, 0.0f);
        // Right buttons slide from x 200 to -20 and left buttons from -200 to 20 with y fixed at
        // 20; at 0.5, for example, right is at 90 and left at -90.
        mRightButtonsRect.anchoredPosition3D = Vector3.Lerp(start, end, inT);

        start = new Vector3(-200.0f, 20.0f, 0.0f);
        end = new Vector3(20.0f, 20.0f, 0.0f);
        mLeftButtonsRect.anchoredPosition3D = Vector3.Lerp(start, end, inT);
    }
}
