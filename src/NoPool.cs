using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pool of instances of the prefabs in Resources folders, by prefab name. Instances stay scene
/// roots; a returned one is handed out again before a new one is made.
/// </summary>
public class NoPool : MonoBehaviour
{
    private Dictionary<string, GameObject> mPrefabs = new Dictionary<string, GameObject>();
    private Dictionary<string, List<NoPoolInstance>> mFree = new Dictionary<string, List<NoPoolInstance>>();

    /// <summary>
    /// A name already loaded from an earlier folder keeps its first prefab.
    /// </summary>
    public void Init(string inFolder)
    {
        Object[] lObjects = Resources.LoadAll(inFolder);
        for (int i = 0; i < lObjects.Length; i++)
        {
            GameObject lPrefab = lObjects[i] as GameObject;
            if (lPrefab != null && !mPrefabs.ContainsKey(lPrefab.name))
            {
                mPrefabs.Add(lPrefab.name, lPrefab);
            }
        }
    }

    /// <summary>
    /// Gives an inactive instance, or null for an unknown name. inIsCreate makes a new instance
    /// when none is free; the new one wakes on its first activation.
    /// </summary>
    public GameObject GetGameObject(string inName, bool inIsCreate)
    {
        List<NoPoolInstance> lFree;
        if (mFree.TryGetValue(inName, out lFree) && lFree.Count > 0)
        {
            NoPoolInstance lInstance = lFree[lFree.Count - 1];
            lFree.RemoveAt(lFree.Count - 1);
            return lInstance.gameObject;
        }

        GameObject lPrefab;
        if (!inIsCreate || !mPrefabs.TryGetValue(inName, out lPrefab))
        {
            return null;
        }

        bool lIsPrefabActive = lPrefab.activeSelf;
        lPrefab.SetActive(false);
        GameObject lGo = Instantiate(lPrefab) as GameObject;
        lPrefab.SetActive(lIsPrefabActive);

        lGo.name = inName;
        lGo.AddComponent<NoPoolInstance>().Init(this, inName);

        return lGo;
    }

    /// <summary>
    /// Deactivates the instance and leaves its transform where it is.
    /// </summary>
    public void ReturnToPool(NoPoolInstance inInstance, string inName)
    {
        inInstance.gameObject.SetActive(false);

        if (!mFree.ContainsKey(inName))
        {
            mFree[inName] = new List<NoPoolInstance>();
        }
        if (!mFree[inName].Contains(inInstance))
        {
            mFree[inName].Add(inInstance);
        }
    }
}
