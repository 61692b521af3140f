/*
 * Fetches a local endpoint once at start with a plain GET and shows the raw reply in ShowScore,
 * logging any error.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine.UI;

public class ServerSideTest : MonoBehaviour {
    public Text ShowScore;
    string addurl = "http://127.0.0.1/addscore.php?";
    // Use this for initialization
    void Start () {
        StartCoroutine(readrecord());
	}



    /// <summary>
    /// Prints the error, which is null on success, and writes the reply text even when the request
    /// failed.
    /// </summary>
    IEnumerator readrecord()
    {
        WWW hs_post = new WWW(addurl);
        yield return hs_post; // Wait until the download is done
        print(hs_post.error);
        ShowScore.text = hs_post.text;
        if (hs_post.error != null)
        {
            print("There was an error posting the high score: " + hs_post.error);
        }
    }

    /// <summary>
    /// Same request and handling as readrecord, with no form attached.
    /// </summary>
    IEnumerator addrecord()
    {

        WWW hs_post = new WWW(addurl);
        yield return hs_post; // Wait until the download is done
        print(hs_post.error);
        ShowScore.text = hs_post.text;
        if (hs_post.error != null)
        {
            print("There was an error posting the high score: " + hs_post.error);
        }
    }
}
