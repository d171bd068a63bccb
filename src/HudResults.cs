/*
 * Shows the results screen after a game over in which the player survived outside the tutorial.
 * Game's game-over-score event first stores the score and fills the share and high score texts.
 * When the Hud raises show-results, DelayDisplay waits half a second. It then shows a banner and
 * an interstitial, bounces the share text, slides both button groups in, plays a sound, clears the
 * IsReplay stat and, in the editor, maps the down arrow to Play. Play reloads as a level-up. Share
 * posts a message built from the stored score.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.EventSystems;

public class HudResults : MonoBehaviour {
    /// <summary>
    /// Set by OnGameOverScore when the score matches the high score; OnTweenShareText reads it on
    /// the tween's last step to play the high-score sound and effect.
    /// </summary>
    private bool mIsHighScore = false;
    private GameObject mGameObject;
	private Hud mHud;
    /// <summary>
    /// Kept so that OnShareButton can build its message; it stays 0 until the first game-over score
    /// arrives.
    /// </summary>
    private int mScore = 0;

	private NoButtonEvents mLeaderboardButton;
	private NoButtonEvents mMoreGamesButton;
	private NoButtonEvents mPlayButton;
	private NoButtonEvents mShareButton;

	private RectTransform mLeftButtonsRect;
	private RectTransform mRightButtonsRect;
	private RectTransform mShareTextRect;

	private void Awake() {
		mHud = GetComponent<Hud>();
		// Assigned before any GetButton call, because GetButton resolves its paths relative to
		// this panel.
		mGameObject = transform.FindChild("Canvas/Results").gameObject;
		mGameObject.SetActive(false);

		mMoreGamesButton = GetButton("LeftButtons/MoreGames");
		mMoreGamesButton.HandlePointerUp += OnMoreGamesButton;

		mLeaderboardButton = GetButton("LeftButtons/Leaderboard");
		mLeaderboardButton.HandlePointerUp += OnLeaderboardButton;

		mShareButton = GetButton("RightButtons/Share");
		mShareButton.HandlePointerUp += OnShareButton;

		mPlayButton = GetButton("RightButtons/Play");
		mPlayButton.HandlePointerUp += OnPlayButton;

		mShareTextRect = mGameObject.transform.FindChild("ShareText").GetComponent<RectTransform>();
		mLeftButtonsRect = mGameObject.transform.FindChild("LeftButtons").GetComponent<RectTransform>();
		mRightButtonsRect = mGameObject.transform.FindChild("RightButtons").GetComponent<RectTransform>();

		Game game = FindObjectOfType<Game>();
		game.HandleGameOverScore += OnGameOverScore;

		mHud.HandleShowResults += OnShow;
    }

    private IEnumerator DelayDisplay() {
        yield return new WaitForSeconds(0.5f);

        NoAdsBanner.ShowBanner(false);
        NoAdsChartboost.ShowInterstitial();

        // All three tweens share one duration, so the text and both button rows finish together.
        float time = 0.125f;

        NoTween.Instance().AddTween(NoTween.Type.kBounce, time, OnTweenShareText);
        NoTween.Instance().AddTween(NoTween.Type.kEaseIn, time, OnTweenLeftButtons);
        NoTween.Instance().AddTween(NoTween.Type.kEaseIn, time, OnTweenRightButtons);

        NoSound.sInstance.Play("Whoosh");

        mGameObject.SetActive(true);
        NoStatBool isReplay = NoStats.Instance().GetBoolStat("IsReplay");
        // Clears the replay flag that HudReplay's Replay button may have set, so the next load is
        // not marked as a replay.
        isReplay.SetStat(false, false);
        if (Application.isEditor) {
            // The down arrow is registered only once the panel is visible, and OnPlayButton
            // removes it before reloading.
            NoInputKey.Instance().AddEvent(KeyCode.DownArrow, NoInputKey.Type.kDown, OnDownArrow);
        }
    }

    private NoButtonEvents GetButton(string inName) {
        return mGameObject.transform.FindChild(inName).GetComponent<NoButtonEvents>();
    }

	private void OnDownArrow() {
        OnPlayButton(null);
	}

    private void OnGameOverScore(int inScore, int inHighScore) {
        mScore = inScore;
        Text shareText = mGameObject.transform.FindChild("ShareText").GetComponent<Text>();
        Text scoreText = mGameObject.transform.FindChild("ScoreText").GetComponent<Text>();

        shareText.text = "I got " + inScore + "!";

        // A new high score is shown when the two values are equal. A score of 12 with a high of 12
        // gives "New High" and sets mIsHighScore. A score of 8 with a high of 12 gives "High" and
        // 12.
        if (inScore == inHighScore) {
            NoSound.sInstance.Play("PreHighScore");

            scoreText.text = "New High \n" + inHighScore;
            mIsHighScore = true;
        }
        else {
            scoreText.text = "High \n" + inHighScore;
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
        if (NoGameCenter.sInstance != null) {
            NoGameCenter.sInstance.OpenLeaderboard(leaderboard, LeaderboardTimeScope.AllTime);
        }
    }

    private void OnMoreGamesButton(PointerEventData inT) {
        Debug.Log("MoreGames");
        Application.OpenURL("market://search?q=pub:Prisavio");
    }

    private void OnPlayButton(PointerEventData inT) {
        NoAdsBanner.HideBanner();
        // The level-up load type is set before the reload, as on the replay screen.
        Loader.sType = Loader.Type.kLevelUp;
		if (Application.isEditor) {
            NoInputKey.Instance().RemoveEvent(KeyCode.DownArrow, NoInputKey.Type.kDown, OnDownArrow);
        }

        Game.sInstance.FireReload();
	}

	private void OnShareButton(PointerEventData inT) {
		Debug.Log("Share");

		// Uses the score stored by OnGameOverScore, so sharing before any game over reports 0.
		string message = "I scored " + mScore + " in #superbounceback!!!";
		string url = "www.prisavio.com";
		string subject = "Super Bounce Back!!!";
		string bundleId = "com.prisavio.rerun";
		url = "https://play.google.com/store/apps/details?id=" + bundleId;

        // Sharing happens only when a NoShare instance exists.
        if (NoShare.sInstance != null) {
            NoShare.sInstance.Share(message, url, subject, true);
        }
	}

	private void OnShow() {
        StartCoroutine(DelayDisplay());
    }

    private void OnTweenShareText(float inT) {
        Vector3 scale = new Vector3(1.0f,1.0f,1.0f);

        mShareTextRect.localScale = scale * inT;

        // The high-score sound and effect fire only if the tween reports exactly 1.0, and only
        // after a high score. The effect plays at a fixed world position through Level's effect
        // event.
        if ((inT == 1.0f) && (mIsHighScore)) {
            NoSound.sInstance.Play("HighScore");

            Level.sInstance.FirePlayFx(LevelFx.Type.kHighScore, new Vector3(0.0f,2.0f,-16.0f));
        }
    }

    private void OnTweenLeftButtons(float inT) {
        Vector3 start = new Vector3(-200.0f, 20.0f, 0.0f);
        Vector3 end = new Vector3(20.0f, 20.0f, 0.0f);
        // Slides from x -200 to 20 at y 20; at 0.25 the x is -145.
        mLeftButtonsRect.anchoredPosition3D = Vector3.Lerp(start, end, inT);
    }

    private void OnTweenRightButtons(float inT) {
        Vector3 start = new Vector3(200.0f, 20.0f, 0.0f);
        Vector3 end = new Vector3(-20.0f, 20.0f, 0.0f);
        // Mirrors the left row, from x 200 to -20; at 0.25 the x is 145.
        mRightButtonsRect.anchoredPosition3D = Vector3.Lerp(start, end, inT);
    }
}
