/*
 * Runs the in-game HUD panel: when the Hud raises its show-in-game event the panel turns on and
 * play starts either at once (tutorial) or on the first tap. Later taps are passed on to the Hud.
 * Score changes rewrite and bounce the score text. At game over the panel hides and the Hud is
 * asked for the tutorial replay, replay or results screen. All subscriptions are made in Awake, so
 * this component must wake before Game raises any score or game-over event. In the editor the down
 * arrow key does what a tap does.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.EventSystems;

public class HudInGame : MonoBehaviour {
    /// <summary>
    /// Set by OnShow and read by OnFirstTap to decide whether OnFirstTap was subscribed and must be
    /// removed.
    /// </summary>
    private bool mIsTutorial = false;

	private GameObject mGameObject;
	private Hud mHud;

	private RectTransform mScoreRect;
	private Text mScoreText;

	private void Awake() {
		mGameObject = transform.FindChild("Canvas/InGame").gameObject;
        mGameObject.SetActive(false);

		mHud = GetComponent<Hud>();
        
        mScoreRect = mGameObject.transform.FindChild("ScoreText").GetComponent<RectTransform>();
        mScoreText = mGameObject.transform.FindChild("ScoreText").GetComponent<Text>();

        // The stored level counts from zero, so a stored 0 shows "Skill 1"; OnFirstTap replaces
        // this text with "0" once play starts.
        int level = NoStats.Instance().GetIntStat("Level").value+1;
        mScoreText.text = "Skill " + level;

		GetComponent<Hud>().HandleShowInGame += OnShow;

		Game game = FindObjectOfType<Game>();
		game.HandleScoreChanged += OnScoreChanged;
        game.HandleGameOver += OnGameOver;
	}

    private IEnumerator DelayReload() {
        yield return new WaitForSeconds(1.0f);

        Game.sInstance.FireReload();
	}

	private void OnDownArrow() {
        OnTap(null);
	}

	/// <summary>
	/// Removes itself and registers OnDownArrow in its place, so later presses go to OnTap,
	/// mirroring the button rewiring in OnFirstTap.
	/// </summary>
	private void OnFirstDownArrow() {
		NoInputKey.Instance().RemoveEvent(KeyCode.DownArrow, NoInputKey.Type.kDown, OnFirstDownArrow);
        if (Application.isEditor) {
            NoInputKey.Instance().AddEvent(KeyCode.DownArrow, NoInputKey.Type.kDown, OnDownArrow);
        }

		OnFirstTap(null);
	}

	private void OnFirstTap(PointerEventData inT) {
		mGameObject.transform.FindChild("TapText").gameObject.SetActive(false);

        NoButtonEvents tapButton = mGameObject.transform.FindChild("TapButton").GetComponent<NoButtonEvents>();

        // In tutorial mode OnShow calls this method directly instead of subscribing it, so there
        // is no handler to remove.
        if (!mIsTutorial) {
            tapButton.HandlePointerDown -= OnFirstTap;
        }

		// From here on each pointer-down on the button is forwarded through OnTap.
		tapButton.HandlePointerDown += OnTap;

        mScoreText.text = "0";
		Game.sInstance.FireGameStart();
	}

    private void OnGameOver(bool inIsPlayerDead) {
        mGameObject.SetActive(false);

        if (Application.isEditor) {
            NoInputKey.Instance().RemoveEvent(KeyCode.DownArrow, NoInputKey.Type.kDown, OnDownArrow);
        }

        // Starts false and is filled through the Hud's ref request; HudTutorial's
        // OnIsTutorialActiveRequest sets it.
        bool isTutorialActive = false;
        mHud.RequestIsTutorialActive(ref isTutorialActive);

        // The tutorial replay takes priority over a death; the results screen is shown only when
        // neither applies.
        if (isTutorialActive) {
           mHud.FireShowTutorialReplay();
        } else if (inIsPlayerDead) {
            mHud.FireShowReplay();
        } else {
            mHud.FireShowResults();
        }
    }

    private void OnScoreChanged(int inT) {
        mScoreText.text = inT.ToString();
        // A 0.2 second bounce drives OnScoreTween to pop the new number.
        NoTween.Instance().AddTween(NoTween.Type.kBounce, 0.2f, OnScoreTween);
    }

	private void OnShow(bool inIsTutorial) {
        mIsTutorial = inIsTutorial;

        mGameObject.SetActive(true);

        if (mIsTutorial) {
            if (Application.isEditor) {
                NoInputKey.Instance().AddEvent(KeyCode.DownArrow, NoInputKey.Type.kDown, OnDownArrow);
            }

			OnFirstTap(null);
        } else {
            mGameObject.transform.FindChild("TapButton").GetComponent<NoButtonEvents>().HandlePointerDown += OnFirstTap;

            if (Application.isEditor) {
                NoInputKey.Instance().AddEvent(KeyCode.DownArrow, NoInputKey.Type.kDown, OnFirstDownArrow);
            }
        }
	}

    private void OnTap(PointerEventData inT) {
        mHud.FireInGameTap();
    }

    private void OnScoreTween(float inT) {
        Vector3 scale = new Vector3(1.0f,1.0f,1.0f);
        // The tween value scales the unit vector, so 0.5 gives half size and 1.0 gives normal
        // size.
        mScoreRect.localScale = scale * inT;
    }
}
