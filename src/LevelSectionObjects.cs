using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Responsible for instantiating and disposing of objects (hazards/obstacle/platforms)
/// used in a level section.
/// </summary>
public class LevelSectionObjects : MonoBehaviour
{
    List<NoPoolInstance> mActiveGameObjects;
    List<LevelObjectLocator> mLocators;

    /// <summary>
    /// Only direct children are scanned for locators; deeper descendants are ignored.
    /// </summary>
    void Awake()
    {
        mActiveGameObjects = new List<NoPoolInstance>();

        // Gather locator components
        mLocators = new List<LevelObjectLocator>();
        for (int i = 0; i < transform.childCount; i++)
        {
            LevelObjectLocator lLocator = transform.GetChild(i).GetComponent<LevelObjectLocator>();

            if (lLocator != null)
            {
                mLocators.Add(lLocator);
            }
        }

        // No loctors, done.
        if (mLocators.Count == 0)
        {
            // Sections without locators never subscribe, so activate and deactivate cost nothing
            // for them.
            return;
        }

        // Bind level section events
        LevelSection lLevelSection = GetComponent<LevelSection>();

        lLevelSection.HandleActivate += OnActivate;
        lLevelSection.HandleDeactivate += OnDeactivate;
    }

    /// <summary>
    /// Takes one object from the shared pool and places it on the locator. A null result from the
    /// pool is skipped silently, so that locator stays empty.
    /// </summary>
    void Build(LevelObjectLocator inLocator)
    {
        GameObject lGo = null;

        // Don't build on empty names
        string lSourceName = inLocator.GetName();
        if (lSourceName == string.Empty)
        {
            return;
        }

        // Get a gameobject from pool
        lGo = LevelObjectPool.Instance().GetGameObject(lSourceName);

        // Found object, place it in scene
        if (lGo != null)
        {
            lGo.transform.position = inLocator.transform.position;
            lGo.transform.rotation = inLocator.transform.rotation;

            lGo.SetActive(true);

            // The object is tracked so that OnDeactivate can return it; untracked objects would
            // never go back to the pool.
            mActiveGameObjects.Add(lGo.GetComponent<NoPoolInstance>());
        }
    }

    void OnActivate()
    {
        for (int i = 0; i < mLocators.Count; i++)
        {
            Build(mLocators[i]);
        }
    }

    /// <summary>
    /// Every tracked object goes back to the pool and the list is cleared, so a reused section
    /// starts out empty.
    /// </summary>
    void OnDeactivate()
    {
        for (int i = 0; i < mActiveGameObjects.Count; i++)
        {
            mActiveGameObjects[i].ReturnToPool();
        }

        mActiveGameObjects.Clear();
    }
}
