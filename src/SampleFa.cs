/*
 * Test screen: each frame shows the text typed into an on-screen field, passed through
 * Fa.faConvert, in the GUIText found in Awake.
 */
using UnityEngine;

public class SampleFa : MonoBehaviour {

    public GUIText gTEXT;
    public string test;
    public GUISkin guiskinn;
    public string sample;

    void Awake()
    {
        gTEXT = GameObject.Find("GUI Text").GetComponent<GUIText>();
    }

    void OnGUI()
    {
        test = GUI.TextField(new Rect(10, 10, 200, 20), test,25);
    }

    void Update()
    {
        sample = Fa.faConvert(test);
        gTEXT.text = string.Empty + sample;
    }
}
