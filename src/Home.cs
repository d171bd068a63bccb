/*
 * On wake, instantiates the Bonsai prefab from the LevelArt folder named by the LevelArt stat.
 */
using UnityEngine;

public class Home : MonoBehaviour
{
    private void Awake()
    {
        GameObject.Instantiate(Resources.Load("LevelArt/" + NoStats.Instance().GetStringStat("LevelArt").value + "/Bonsai"));
    }
}
