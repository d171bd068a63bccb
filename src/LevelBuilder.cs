/*
 * Lays out a level at startup as a chain of pooled sections. Awake sorts loaded pattern prefabs
 * into start, gap, finish, tutorial and debug slots, plus a deck of normal patterns unlocked for
 * the current level. Start builds either the tutorial alone, or start, gap-separated body
 * patterns, a gap and finish, then reports the final connect point to Level. Each section is
 * placed at the previous section's "Connect" child, so build order is layout order. Body patterns
 * come from the debug pattern, a replay of recorded indices, or fresh deck draws that are
 * recorded.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelBuilder : MonoBehaviour {
  private const int kMaxPatterns = 50;

  /// <summary>
  /// Static, so drawn pattern indices survive a scene reload. They index mPatterns and only stay
  /// meaningful while mPatterns is rebuilt with the same entries in the same order.
  /// </summary>
  private static List<int> sPatternRecord;

  private int mPatternRecordIndex;

  private NoMathDeck mPatternDeck;
  private NoStatBool mIsReplayStat;
  private NoStatInt mLevelLengthStat;

  private NoPool mPool;

  private List<LevelPattern> mPatterns;

  private Level mLevel;
  private LevelPattern mDebugPattern;
  private LevelPattern mFinishPattern;
  private LevelPattern mGapPattern;
  private LevelPattern mStartPattern;
  private LevelPattern mTutorialPattern;

  /// <summary>
  /// Where the next section goes. It starts at the origin and advances to each built section's
  /// Connect child.
  /// </summary>
  private Vector3 mConnectPos;

  private void Awake() {
    if (sPatternRecord == null) {
      sPatternRecord = new List<int>();
    }

    mLevel = GetComponent<Level>();

    mLevelLengthStat = NoStats.Instance().GetIntStat("LevelLength");
    mIsReplayStat = NoStats.Instance().GetBoolStat("IsReplay");

    mPool = gameObject.AddComponent<NoPool>();
    mPool.Init("LevelSection");

    mPatternDeck = new NoMathDeck();

    // Reset pattern record
    if (!mIsReplayStat.value) {
      sPatternRecord.Clear();
    }

    // Every asset in this folder must be a GameObject carrying LevelPattern. Anything else yields
    // null and fails on GetComponent.
    Object[] lPatternFiles = Resources.LoadAll("LevelPattern");

    int lTutorialIndex = NoStats.Instance().GetIntStat("TutorialIndex").value;
    int lCurLevel = NoStats.Instance().GetIntStat("Level").value;

    mPatterns = new List<LevelPattern>();
    for (int i = 0; i < lPatternFiles.Length; i++) {
      GameObject lPatternGo = lPatternFiles[i] as GameObject;
      LevelPattern lPattern = lPatternGo.GetComponent<LevelPattern>();

      switch (lPattern.mType) {
        case LevelPattern.Type.kNormal: {
          // Determine if this intro is valid
          if (LevelPattern.GetIntroOrderLevel(lPattern.mIntroOrder) <= lCurLevel) {
            // mPatterns and the deck grow in step, so a card index drawn from the deck is also an
            // index into mPatterns.
            mPatterns.Add(lPattern);
            mPatternDeck.AddCard(lPattern.mProbability);
          }
          break;
        }
        // For single-slot types such as start, finish, gap and debug, the last matching asset
        // loaded wins.
        case LevelPattern.Type.kStart: {
          mStartPattern = lPattern;
          break;
        }
        case LevelPattern.Type.kFinish: {
          mFinishPattern = lPattern;
          break;
        }
        case LevelPattern.Type.kGap: {
          mGapPattern = lPattern;
          break;
        }
        // Only the tutorial matching TutorialIndex is kept. With no match, mTutorialPattern stays
        // null and a normal level is built.
        case LevelPattern.Type.kTurorial0: {
          if (lTutorialIndex == 0) {
            mTutorialPattern = lPattern;
          }
          break;
        }
        case LevelPattern.Type.kTutorial1: {
          if (lTutorialIndex == 1) {
            mTutorialPattern = lPattern;
          }
          break;
        }
        case LevelPattern.Type.kTutorial2: {
          if (lTutorialIndex == 2) {
            mTutorialPattern = lPattern;
          }
          break;
        }
        case LevelPattern.Type.kDebug: {
          mDebugPattern = lPattern;
          break;
        }
      }
    }
  }

  private void Start() {
    // A tutorial replaces the whole level: no start, gap or finish pattern is built.
    if (mTutorialPattern != null) {
      BuildPattern(mTutorialPattern);

      // Level receives the end point of the last built section.
      mLevel.FireEndPos(mConnectPos);

      return;
    }

    BuildPattern(mStartPattern);
    // A debug pattern overrides both replay and random layout.
    if (mDebugPattern != null) {
      BuildPattern(mGapPattern);
      BuildPattern(mDebugPattern);
    }
    else if (mIsReplayStat.value && sPatternRecord.Count > 0) {
      for (int i = 0; i < sPatternRecord.Count; i++) {
        BuildPattern(mGapPattern);
        BuildRecordedPattern(i);
      }
    }
    else {
      // LevelLength counts body patterns, capped at 50. For example, 70 builds 50, each preceded
      // by a gap. Zero or negative builds none and goes straight to the final gap and finish.
      int lPatternCount = mLevelLengthStat.value;
      if (lPatternCount > kMaxPatterns) {
        lPatternCount = kMaxPatterns;
      }

      for (int i = 0; i < lPatternCount; i++) {
        BuildPattern(mGapPattern);
        BuildRandomPattern();
      }
    }

    BuildPattern(mGapPattern);
    BuildPattern(mFinishPattern);

    mLevel.FireEndPos(mConnectPos);
  }

  private void BuildRandomPattern() {
    int lPatternIndex = mPatternDeck.GetCard(true);
    // Recorded so a later replay can rebuild the same sequence.
    sPatternRecord.Add(lPatternIndex);

    BuildPattern(mPatterns[lPatternIndex]);
  }

  private void BuildRecordedPattern(int inIndex) {
    BuildPattern(mPatterns[sPatternRecord[inIndex]]);
  }

  /// <summary>
  /// Builds one section per row, using the type name from column 0 of each row.
  /// </summary>
  private void BuildPattern(LevelPattern inPattern) {
    for (int i = 0; i < inPattern.mRows.Length; i++) {
      BuildSection(inPattern.GetTypeName(i, 0));
    }
  }

  private void BuildSection(string inName) {
    GameObject lGo = mPool.GetGameObject(inName, true);
    // Position is set before SetActive so the section becomes active already in place.
    lGo.transform.position = mConnectPos;
    lGo.SetActive(true);

    lGo.GetComponent<LevelSection>().FireActivate();

    // The next section starts here, so every section prefab needs a child named "Connect".
    mConnectPos = lGo.transform.FindChild("Connect").position;
  }

}
