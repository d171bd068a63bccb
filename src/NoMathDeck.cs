using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A deck of weighted cards; a draw gives a card's index with a chance in proportion to its weight.
/// </summary>
public class NoMathDeck
{
    private List<float> mWeights = new List<float>();

    public void AddCard(float inWeight)
    {
        mWeights.Add(inWeight);
    }

    /// <summary>
    /// inIsReturned puts the card back after the draw; otherwise it is out of the deck.
    /// </summary>
    public int GetCard(bool inIsReturned)
    {
        float lTotal = 0f;
        for (int i = 0; i < mWeights.Count; i++)
        {
            lTotal += mWeights[i];
        }

        float lPick = Random.value * lTotal;
        int lCard = mWeights.Count - 1;
        for (int i = 0; i < mWeights.Count; i++)
        {
            if (mWeights[i] > 0f && lPick < mWeights[i])
            {
                lCard = i;
                break;
            }
            lPick -= mWeights[i];
        }

        if (!inIsReturned)
        {
            mWeights[lCard] = 0f;
        }

        return lCard;
    }
}
