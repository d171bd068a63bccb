using UnityEngine;

/// <summary>
/// Marks an object that came from a NoPool, so it can go back to it.
/// </summary>
public class NoPoolInstance : MonoBehaviour
{
    private NoPool mPool;
    private string mName;

    public void Init(NoPool inPool, string inName)
    {
        mPool = inPool;
        mName = inName;
    }

    public void ReturnToPool()
    {
        mPool.ReturnToPool(this, mName);
    }
}
