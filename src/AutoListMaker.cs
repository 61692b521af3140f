/*
 * Builds word lists from a loaded set of Monster entries, whose Word1 values are consumed by
 * blanking them to an empty string so later passes skip them. The Checker coroutine packs words
 * into "///"-joined groups whose letters total a target count and appends them to SavedList, which
 * WriteOnText saves to a text file. IndexFinder must run before PrefixFinder: it records in Min
 * and Max the index ranges of consecutive words sharing a first letter, and the prefix pass works
 * within each range. WriteFinalPrefix writes the three-letter prefixes, then every word still
 * left.
 */
using System.IO;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class AutoListMaker : MonoBehaviour
{
    Monster[] AllWordList;

    /// <summary>
    /// Next free slot in SavedList, shared by find_Mutates_4 and Checker, so entries from
    /// successive calls append after earlier ones.
    /// </summary>
    int index;
    private int Rangenum = 20;
    /// <summary>
    /// Target total letter count for one group in Checker.
    /// </summary>
    int countNum = 4;

    public string[] SavedList;
    public string[] UnusedSTR;
    private string[] Result = new string[50000];
    public string[] CandidWords = new string[2500];


    public int prefindex;
    /// <summary>
    /// Min[k] and Max[k] are the first and last list indices of the k-th run of words sharing a
    /// first letter; a Min of 0 marks an unused slot.
    /// </summary>
    public int[] Min = new int[50];
    public int[] Max = new int[50];


    private void Start()
    {
        AllWordList = MonsterContainer.Load("DataBase/CandidList").Monsters;
        SavedList = new string[600];
    }

    public void find_Mutates_4() 
    {
        for (int i = 0; i < AllWordList.Length; i++)
        {
            if (AllWordList[i].Word1 != null && AllWordList[i].Word1.Length == 4)
            {
                SavedList[index] = AllWordList[i].Word1;
                index++;
                // Stops once 21 slots are filled; the check is on the shared index, so it counts
                // entries saved before this call too.
                if (index == 21) break;
            }
        }
    }


    public void find_Mutates_9() 
    {
        Rangenum = 50;
        countNum = 9;
        StartCoroutine("Checker");   
    }

    public void find_Mutates_16()
    {
        Rangenum = 80;
        countNum = 16;
        StartCoroutine("Checker");
    }

    public void find_Mutates_25()
    {
        Rangenum = 1000;
        countNum = 25;
        StartCoroutine("Checker");
    }

    IEnumerator Checker()
    {

        string Candid_str = string.Empty;
        string ResultString = "ff";
        for (int j = 0; j < AllWordList.Length; j++)
        {
            // Each outer pass builds at most one group and then waits 0.05 s, so the work spreads
            // over frames.
            yield return new WaitForSeconds(.05f);
            for (int i = 0; i < AllWordList.Length; i++)
            {
                ResultString = string.Empty;
                Candid_str = string.Empty;
                if (AllWordList[i].Word1 != string.Empty && AllWordList[i].Word1 != null)
                {
                    // A seed must already be the full length or shorter than countNum-2, which
                    // leaves at least three letters to fill. For countNum 9, lengths 9 and 1 to 6
                    // qualify, while 7 and 8 don't.
                    if (AllWordList[i].Word1.Length == countNum || AllWordList[i].Word1.Length < countNum-2)
                    {
                        Candid_str = AllWordList[i].Word1;
                        // Blanking the word removes it from every later search.
                        AllWordList[i].Word1 = string.Empty;
                        ResultString = Candid_str;
                        break;
                    }
                }                   
            }
            if (Candid_str != string.Empty)
            {
                for (int i = 0; i < AllWordList.Length && Candid_str.Length != countNum; i++)
                {
                    if (AllWordList[i].Word1 != string.Empty && AllWordList[i].Word1 != null)
                    {
                        // Example with countNum 9: a 4-letter seed accepts a 5-letter word (total
                        // 9, which ends the loop) or a 2-letter one (total 6), but skips a
                        // 4-letter one (total 8).
                        if ((AllWordList[i].Word1.Length + Candid_str.Length) == countNum || (AllWordList[i].Word1.Length + Candid_str.Length) < countNum-2)
                        {
                            ResultString = ResultString + "///" + AllWordList[i].Word1;
                            Candid_str += AllWordList[i].Word1;
                            AllWordList[i].Word1 = string.Empty;
                        }
                    }
                }
                // Words taken into a group that never reaches countNum stay blanked but are not
                // saved.
                if (Candid_str.Length == countNum)
                {                   
                        SavedList[index] = ResultString;
                        index++;                    
                    // Stops after the group that pushes index past Rangenum or fills SavedList.
                    if (index > Rangenum || index == SavedList.Length)
                        break;
                }
            }

        }
    }

    public void WriteOnText()
    {
        // Opening the path this way replaces any existing file content.
        using (StreamWriter outputFile = new StreamWriter(@"F:\game design\2d game\projects\sweetword\sweatword - bazar\Assets\Resources\DataBase\Result.txt"))
        {
            for (int i = 0; i < SavedList.Length; i++)
            {
                if (SavedList[i] != null)
                    outputFile.WriteLine(SavedList[i]);
            }
        }
    }
    public void Unused()
    {
        // Remaining words are packed from slot 0; the slots after them stay null.
        UnusedSTR = new string[AllWordList.Length];
        int UnusedIndex=0;
        for (int i = 0; i < AllWordList.Length; i++)
        {
            if (AllWordList[i].Word1 != null && AllWordList[i].Word1 != string.Empty)
            {
                UnusedSTR[UnusedIndex] = AllWordList[i].Word1;
                UnusedIndex++;
            }
        }
    }
    public void PrefixFinder()
    { StartCoroutine(PrefixCorutine()); }
    public void IndexFinder()
    { StartCoroutine(IndexFinderCorutine()); }
    IEnumerator IndexFinderCorutine()
    {
        // The first run's letter comes from element 3, while the run itself is recorded from index
        // 1.
        string FirstLetter =AllWordList[3].Word1.Substring(0, 1);
        int index = 0;
        // Starting at 1 rather than 0 keeps the first run from being read as an unused slot by
        // PrefixCorutine.
        Min[index] = 1;
        for (int i = 0; i < AllWordList.Length; i++)
        {
            
            // Empty and null entries never end a run; a run ends only at the next non-empty word
            // with a different first letter.
            if(AllWordList[i].Word1 != string.Empty && AllWordList[i].Word1 != null && !AllWordList[i].Word1.StartsWith(FirstLetter))
            {
                Max[index]=i-1;
                index++;
                Min[index]= i;
                FirstLetter= AllWordList[i].Word1.Substring(0, 1);
                yield return new WaitForSeconds(.01f);
            }
        }
        // The last run ends with the list.
        Max[index] = AllWordList.Length - 1;
    }


    IEnumerator PrefixCorutine()
    {
        int candidIndex=0;
        for (int check = 0; check < Min.Length; check++)
        {
            if (Min[check] != 0)
            {
                // Matching stays within the run, so a prefix only consumes words sharing its first
                // letter.
                for (int i = Min[check]; i <= Max[check]; i++)
                {
                    // Words already moved to Result are blanked, so their length is 0 and they are
                    // not taken as prefixes again.
                    if (AllWordList[i].Word1 != null && AllWordList[i].Word1.Length == 3)
                    {
                        CandidWords[candidIndex] = AllWordList[i].Word1;
                        candidIndex++;
                        for (int j = Min[check]; j <= Max[check]; j++)
                        {
                            // The three-letter word also matches itself, so it is moved into
                            // Result and cleared along with its longer matches; its copy in
                            // CandidWords stays for the comparisons after that.
                            if (AllWordList[j].Word1.StartsWith(CandidWords[candidIndex - 1]))
                            {
                                Result[prefindex] = AllWordList[j].Word1;
                                AllWordList[j].Word1 = string.Empty;
                                prefindex++;
                                yield return new WaitForSeconds(.001f);
                            }
                        }
                    }
                }
            }
        }
    }

    public void WriteFinalPrefix()
    {
        using (StreamWriter outputFile = new StreamWriter(@"F:\game design\2d game\projects\sweetword\sweatword - bazar\Assets\Resources\DataBase\Result.txt"))
        {
            for (int i = 0; i < CandidWords.Length; i++)
            {
                if (CandidWords[i] != null)
                    outputFile.WriteLine(CandidWords[i]);
            }
            for (int i = 0; i < AllWordList.Length; i++)
            {//remaining
                // Both writers use the same file, so this output replaces anything WriteOnText
                // saved.
                if (!string.IsNullOrEmpty(AllWordList[i].Word1))
                    outputFile.WriteLine(AllWordList[i].Word1);
            }
        }
    }
}
