/*
 * Applies mobile defaults, shows the splash for one second, then loads the Game scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Splash : MonoBehaviour
{
    // Use this for initialization
    IEnumerator Start()
    {
        NoUtil.MobileDefaults();

        yield return new WaitForSeconds(1.0f);
        Application.LoadLevel("Game");
    }
}
