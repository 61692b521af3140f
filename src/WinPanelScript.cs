/*
 * Loads the scene after the current one in build order when NextLevel is called, with no fade.
 */
using UnityEngine;

public class WinPanelScript : MonoBehaviour
{

    public void NextLevel()
    {
        Application.LoadLevel(Application.loadedLevel + 1);
    }
}
