/*
 * Shows a three-page guide panel, one page visible at a time, and stores a PlayerPrefs flag when
 * it is closed so later loads start with the panel hidden.
 */
using UnityEngine;

public class Guide : MonoBehaviour
{
   public GameObject Part_1;
   public GameObject Part_2;
   public GameObject Part_3;
   public GameObject GuidePannel;

   string IsGuideShowed = "False";

   void Awake(){
        IsGuideShowed = PlayerPrefs.GetString("IsGuideShowed","False");

        // Only the exact string "True" hides the panel; any other stored value leaves it shown.
        if(IsGuideShowed == "True"){
            GuidePannel.SetActive(false);
        }
   }
   public void Load_Part_1()
   {
        Part_1.SetActive(true);
        Part_2.SetActive(false);
        Part_3.SetActive(false);
   }
   public void Load_Part_2()
   {
        Part_1.SetActive(false);
        Part_2.SetActive(true);
        Part_3.SetActive(false);
   }
   public void Load_Part_3()
   {
        Part_1.SetActive(false);
        Part_2.SetActive(false);
        Part_3.SetActive(true);
   }
   public void CloseGuidePanel()
   {
        GuidePannel.SetActive(false);
        // Awake reads this key on the next load and hides the panel.
        PlayerPrefs.SetString("IsGuideShowed", "True");
   }
}
