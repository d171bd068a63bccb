/*
 * Builds a row of blocks from pooled art and resolves a player landing on the row. Awake attaches
 * block art and optional damage art under each configured transform, then subscribes to
 * LevelObject's block-group hit. On a hit, the block nearest the player in x is picked. Its damage
 * art may hurt the player unless a harmless neighbour is within the buffer. Every block then gets
 * a hit or not-hit with the stomping flag, and the picked block's type decides the bounce, boost
 * or crumble response.
 */
using UnityEngine;

public class LevelObjectBlockGroup : MonoBehaviour {
  public enum BlockType {
    kNone,
    kDefault,
    kBounce,
    kBoost,
    kCrumble,
  }

  public enum DamageType {
    kNone,
    kSpike,
  }

  [System.Serializable]
  public class Block {
    public Transform mTransform;
    public BlockType mBlockType;
    public DamageType mDamageType;
    [HideInInspector]
    public LevelArt mBlockLevelArt;
    [HideInInspector]
    public LevelArt mDamageLevelArt;

  }

  /// <summary>
  /// Horizontal distance in world units within which a harmless neighbour cancels spike damage.
  /// </summary>
  private const float kDamageBuffer = 0.75f;

  public Block[] mBlocks;

  private void Awake() {
    for (int i = 0; i < mBlocks.Length; i++) {
      GameObject lBlockGo = null;
      // kNone gets no art, leaving mBlockLevelArt null; a damage type of kNone likewise leaves
      // mDamageLevelArt null.
      switch (mBlocks[i].mBlockType) {
        case BlockType.kDefault: {
          lBlockGo = LevelArtPool.Instance().GetGameObject("Default");
          break;
        }
        case BlockType.kBounce: {
          lBlockGo = LevelArtPool.Instance().GetGameObject("Bounce");
          break;
        }
        case BlockType.kBoost: {
          lBlockGo = LevelArtPool.Instance().GetGameObject("Boost");
          break;
        }
        case BlockType.kCrumble: {
          lBlockGo = LevelArtPool.Instance().GetGameObject("Crumble");
          break;
        }
      }

      if (lBlockGo != null) {
        // Parenting and then copying the position puts the art exactly on the slot and makes it
        // move with the slot.
        lBlockGo.transform.parent = mBlocks[i].mTransform;
        lBlockGo.transform.position = mBlocks[i].mTransform.position;
        lBlockGo.SetActive(true);

        mBlocks[i].mBlockLevelArt = lBlockGo.GetComponent<LevelArt>();
      }

      GameObject lDamageGo = null;
      switch (mBlocks[i].mDamageType) {
        case DamageType.kSpike: {
          lDamageGo = LevelArtPool.Instance().GetGameObject("Spike");
          break;
        }
      }

      if (lDamageGo != null) {
        lDamageGo.transform.parent = mBlocks[i].mTransform;
        lDamageGo.transform.position = mBlocks[i].mTransform.position;
        lDamageGo.SetActive(true);

        mBlocks[i].mDamageLevelArt = lDamageGo.GetComponent<LevelArt>();
      }
    }

    LevelObject lLevelObject = GetComponent<LevelObject>();
    lLevelObject.HandleHitBlockGroup += OnHitBlockGroup;
  }

  /// <summary>
  /// Returns the index of the block whose x is closest to inPos.x, with ties going to the lower
  /// index. For example, blocks at x 0, 1 and 2 with the player at 1.5 give distances 1.5, 0.5 and
  /// 0.5, so the result is index 1. At least one block is required.
  /// </summary>
  private int GetHitIndex(Vector3 inPos) {
    int lIndex = 0;
    float[] lDist = new float[mBlocks.Length];
    for (int i = 0; i < mBlocks.Length; i++) {
      lDist[i] = Mathf.Abs(inPos.x - mBlocks[i].mTransform.position.x);
    }

    float lLowest = lDist[0];
    for (int i = 1; i < lDist.Length; i++) {
      if (lDist[i] < lLowest) {
        lLowest = lDist[i];
        lIndex = i;
      }
    }

    return lIndex;
  }

  private void OnHitBlockGroup(Player inPlayer) {
    // Only the picked block's damage art is asked first; a spike answers nonzero only once armed.
    int lHitIndex = GetHitIndex(inPlayer.transform.position);
    bool lIsAllowedToDamage = true;

    int lDamage = 0;
    if (mBlocks[lHitIndex].mDamageLevelArt != null) {
      mBlocks[lHitIndex].mDamageLevelArt.RequestDamage(ref lDamage);
      // If the next or the previous block is harmless and the player is within 0.75 of it, no damage
      // is dealt. For example, with the next block at x=5 and the player at x=4.4, the gap is 0.6, so
      // no damage.
      if (lDamage != 0) {
        // From here on, lDamage is a scratch value for probing each neighbour and no longer holds
        // the picked block's damage.
        if (lHitIndex < mBlocks.Length - 1) {
          lDamage = 0;
          if (mBlocks[lHitIndex + 1].mDamageLevelArt != null) {
            mBlocks[lHitIndex + 1].mDamageLevelArt.RequestDamage(ref lDamage);
          }

          if (lDamage == 0) {
            if (mBlocks[lHitIndex + 1].mTransform.position.x - inPlayer.transform.position.x <= kDamageBuffer) {
              lIsAllowedToDamage = false;
            }
          }
        }
        // The previous neighbour is checked only if the next one did not already cancel damage.
        if (lIsAllowedToDamage && lHitIndex > 0) {
          lDamage = 0;
          if (mBlocks[lHitIndex - 1].mDamageLevelArt != null) {
            mBlocks[lHitIndex - 1].mDamageLevelArt.RequestDamage(ref lDamage);
          }

          if (lDamage == 0) {
            // With blocks ordered left to right, this is the gap from the previous block to the
            // player.
            if (inPlayer.transform.position.x - mBlocks[lHitIndex - 1].mTransform.position.x <= kDamageBuffer) {
              lIsAllowedToDamage = false;
            }
          }
        }

        if (lIsAllowedToDamage) {
          // The requested amount is not passed on; FireDamage is called once, whatever value was
          // returned.
          inPlayer.FireDamage();
        }
      }
    }

    bool lIsStomping = false;
    // The stomping state is queried once and shared by every hit and not-hit notice below.
    inPlayer.RequestIsStomping(ref lIsStomping);

    // Each block gets exactly one hit or not-hit per landing. The once-per-group flags in glow,
    // spike and star-spawn art act on the first of these notices.
    for (int i = 0; i < mBlocks.Length; i++) {
      if (i == lHitIndex) {
        if (mBlocks[i].mBlockLevelArt != null) {
          mBlocks[i].mBlockLevelArt.FireHit(lIsStomping);
        }
        if (mBlocks[i].mDamageLevelArt != null) {
          mBlocks[i].mDamageLevelArt.FireHit(lIsStomping);
        }
      }
      else {
        if (mBlocks[i].mBlockLevelArt != null) {
          mBlocks[i].mBlockLevelArt.FireNotHit(lIsStomping);
        }
        if (mBlocks[i].mDamageLevelArt != null) {
          mBlocks[i].mDamageLevelArt.FireNotHit(lIsStomping);
        }
      }
    }

    // The response comes from the picked block only. Default, boost and crumble blocks bounce with
    // false, bounce blocks with true, and kNone gives no bounce.
    switch (mBlocks[lHitIndex].mBlockType) {
      case BlockType.kNone:
        break;
      case BlockType.kDefault:
        inPlayer.FireBounce(false);
        break;
      case BlockType.kBounce:
        inPlayer.FireBounce(true);
        break;
      case BlockType.kBoost:
        inPlayer.FireBoost();
        inPlayer.FireBounce(false);
        break;
      case BlockType.kCrumble:
        // This disables the group's "Col" child, so the whole row stops colliding, not just the
        // block that was hit.
        transform.FindChild("Col").gameObject.SetActive(false);
        inPlayer.FireBounce(false);
        break;
    }
  }

}
