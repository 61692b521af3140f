/*
 * Lets the user type a command, preview it wrapped, and send it to a web endpoint as a form post,
 * with the server's reply reported in MessageTXT. ConvertText only updates the preview.
 * RegisterWord starts PostCommand, which reads InputText again when it builds the form and clears
 * it on success. Update and ExitShowMessage share IsFirstBack, so a second Escape press within
 * about three seconds loads the MainMenu scene. GiveStarToGame hands a web page to Android through
 * an intent.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class Support : MonoBehaviour
{
    public InputField InputText;
    public Text showConvertedCommand;
    string secretKey = "YOUR_SECRET_KEY";
    public Text MessageTXT;
    string PostwordURL = "http://commands.example/Dikte/PostCommand.php";
    public GameObject ExitPanel;
    bool IsFirstBack = true;

    static Dictionary<string, int> db;


    public void ConvertText()
    {
        string OriginalText = InputText.text;
        //=============متن اصصلاج و با اینتر رد میکند در بالای صفحه نشان میدهد=============


        for (int f = 1; f < OriginalText.Length; f++)
        {
            // The string grows with each insert, so breaks fall every 35 positions of the result.
            // With 80 characters, a newline goes in at 35, then at 70, giving 82 characters and 34
            // original characters on the second line.
            if (f % 35 == 0)
            {
                OriginalText = OriginalText.Insert(f, "\n");
            }
        }
        showConvertedCommand.text = Fa.faConvert(OriginalText);
    }

    public void RegisterWord()
    {
        if (InputText.text != string.Empty)
        {
            // The coroutine is started by name, so renaming PostCommand would silently break this
            // call.
            StartCoroutine("PostCommand");
            MessageTXT.text = Fa.faConvert("در حال ارسال به پایگاه") + "\n" + Fa.faConvert("لطفا صبر کنید");


        }

    }


    IEnumerator PostCommand()
    {
        WWWForm UserData = new WWWForm();

        UserData.AddField("Command", InputText.text);
        WWW hs_post = new WWW(PostwordURL, UserData);
        yield return hs_post;
        // Matches are exact, including the trailing space. Any other reply, including empty text
        // from a failed request, falls to the default branch and is logged.
        switch (hs_post.text)
        {
            case "Error ":
                MessageTXT.text = Fa.faConvert("خطا در سرور. دوباره تلاش کنید");
                break;
            case "UserAdded ":
                MessageTXT.text = Fa.faConvert(" با موفقیت ثبت شد ") + "\n" + Fa.faConvert("از همکاری شما سپاسگزاریم");
                InputText.text = string.Empty;
                break;
            default:
                MessageTXT.text = Fa.faConvert("خطا در اتصال به سایت") + "\n" + Fa.faConvert("لطفا مجددا تلاش کنید");
                Debug.Log(hs_post.text);
                break;
        }




    }


    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // The first press arms the exit. ExitShowMessage disarms it after three seconds.
            if (IsFirstBack == true)
            {
                ExitPanel.SetActive(true);
                ExitPanel.GetComponent<Image>().CrossFadeAlpha(1, 1, true);
                StartCoroutine("ExitShowMessage");
                IsFirstBack = false;
            }
            else
            {
                Application.LoadLevel("MainMenu");

            }

        }
    }


    IEnumerator ExitShowMessage()
    {

        yield return new WaitForSeconds(3);
        ExitPanel.GetComponent<Image>().CrossFadeAlpha(0, 2, false);
        ExitPanel.SetActive(false);
        IsFirstBack = true;
    }

    public void GiveStarToGame()
    {
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");

        // Needs the Android player, since it starts the intent from Unity's current activity.
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_EDIT"));
        intentObject.Call<AndroidJavaObject>("setData", uriClass.CallStatic<AndroidJavaObject>("parse", "https://cafebazaar.ir/app/com.SolneRel.Dikte/?l=fa"));
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

        currentActivity.Call("startActivity", intentObject);

    }
}
