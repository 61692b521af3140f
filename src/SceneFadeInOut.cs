/*
 * Scales FadeScreen up when the scene opens and down when leaving, then loads the Puzzle scene. A
 * first Escape shows ExitPanel for three seconds, and a second Escape within that window starts
 * the scale-down.
 */
using UnityEngine;
using System.Collections;

public class SceneFadeInOut : MonoBehaviour
{
    public Transform FadeScreen;
    public GameObject ExitPanel;
    public Transform FadeScreen_black;
    private float WithDegree = 1.0f;
    private float HeightDegree = 1.0f;

    private bool IsFirstBack = true;

    void Awake()
    {
        StartCoroutine("FadinSceneInCoroutine");
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (IsFirstBack)
            {
                ExitPanel.SetActive(true);
                ExitPanel.GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(1.0f, 1.0f, true);
                StartCoroutine("ExitShowMessage");
                IsFirstBack = false;
            }
            else
            {
                StartCoroutine("FadinSceneOutCoroutine");

            }
        }
    }
    IEnumerator ExitShowMessage()
    {
        // After the wait the panel is hidden at once and the flag resets, so a later Escape shows
        // the panel again instead of leaving.
        yield return new WaitForSeconds(3);
        ExitPanel.GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(0.0f, 2.0f, false);
        ExitPanel.SetActive(false);
        IsFirstBack = true;
    }
    void StartScene()
    {
        WithDegree += 0.5f;
        HeightDegree += 0.5f;
        this.FadeScreen.localScale = new Vector3(WithDegree, HeightDegree, 1);

        // Starting from 1.0 and adding 0.5 per step, the width first passes 12 at 12.5 on the 23rd
        // step. The coroutine is stopped by name before its 50 steps end, so its closing
        // SetActive(false) is not reached, and this line hides the screen instead.
        if (WithDegree > 12)
        {
            StopCoroutine("FadinSceneInCoroutine");
            FadeScreen.gameObject.SetActive(false);
        }
    }
    public void EndScene()
    {
        WithDegree -= 0.5f;
        HeightDegree -= 0.5f;
        this.FadeScreen.localScale = new Vector3(WithDegree, HeightDegree, 1);

        // After a full fade-in the width is 12.5, so 22 steps of 0.5 bring it to 1.5, the first
        // value under 1.7, before the black screen is shown and the scene loads.
        if (WithDegree < 1.7)
        {

            StopCoroutine("FadinSceneOutCoroutine");
            FadeScreen_black.gameObject.SetActive(true);
            Application.LoadLevel("Puzzle");
        }

    }
    IEnumerator FadinSceneInCoroutine()
    {
        this.FadeScreen.gameObject.SetActive(true);
        for (int i = 0; i < 50; i++)
        {
            StartScene();
            yield return new WaitForSeconds(0.01f);
        }
        this.FadeScreen.gameObject.SetActive(false);
    }
    IEnumerator FadinSceneOutCoroutine()
    {
        this.FadeScreen.gameObject.SetActive(true);
        for (int i = 0; i < 50; i++)
        {
            EndScene();
            yield return new WaitForSeconds(0.01f);
        }
    }
}
