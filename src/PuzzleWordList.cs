/*
 * Answers whether a word is in the puzzle list loaded from the DataBase/Puzzle resource, and keeps
 * one copy of that list alive across scenes. Start keeps the first instance, loads the word array
 * and starts IndexFinderCorutine. That coroutine walks the list once and records, for each first
 * letter and each word length, the first and last index of the matching run. IsWordExist maps a
 * word's first letter to a row of those tables, and SearchWord scans only the run for that letter
 * and length. The tables assume the list is grouped by first letter, in the same order as the
 * letter switch, and by length within each letter.
 */
using UnityEngine;
using System.Collections;

public class PuzzleWordList : MonoBehaviour {

    /// <summary>
    /// Bounds of the whole run for each first letter, written by the index coroutine and indexed by
    /// the same letter numbers as the tables below.
    /// </summary>
    public int[] Min = new int[50];
    public int[] Max = new int[50];
    /// <summary>
    /// Rows are the letter numbers 0 to 31 from IsWordExist, and the column is word length minus 2,
    /// so lengths 2 to 10 map to columns 0 to 8. Each Min/Max pair of cells is an inclusive index
    /// range into AllWordList.
    /// </summary>
    int[,] AllIndexsMin = new int[32, 9];
    int[,] AllIndexsMax = new int[32, 9];

    PuzzleWord[] AllWordList;
    void Start () {
        // The name check runs before the rename, so the first instance claims the name and any
        // later copy finds it and destroys itself.
        if (GameObject.Find("PuzzleWordList") == null)
        {
            gameObject.name = "PuzzleWordList";
            AllWordList = PuzzleWordContainer.Load("DataBase/Puzzle").puzles;
            DontDestroyOnLoad(gameObject);
            // Until this coroutine has walked the list, every table cell is 0, so a lookup made
            // right after Start compares only entry 0.
            StartCoroutine(IndexFinderCorutine());
        }
        else { Destroy(gameObject); }
    }
    /// <summary>
    /// Returns true only when the exact string is in the list. InputWord must be non-null and
    /// non-empty, since Substring(0, 1) throws otherwise. A first character outside the 32 cases,
    /// such as a Latin letter or another Unicode form of a letter, leaves result false without any
    /// search.
    /// </summary>
    public bool IsWordExist(string InputWord)
    {
        bool result = false;
        int Letterindex = 0;

        switch (InputWord.Substring(0, 1))
        {
            // Case numbers follow Persian alphabetical order and must equal the order in which
            // first letters appear in the list, because the index coroutine numbers letters by
            // counting changes of first letter.
            case "ا":
                {
                    Letterindex = 0;
                    result=SearchWord(InputWord, Letterindex);
                break;
                }
            case "ب":
                {
                    Letterindex = 1;
                    result = SearchWord(InputWord, Letterindex);
                    break;
                }
            case "پ":
                {
                    Letterindex = 2;
                    result = SearchWord(InputWord, Letterindex);
                    break;
                }
            case "ت":
                {
                    Letterindex = 3;
                    result = SearchWord(InputWord, Letterindex);
                    break;
                }
            case "ث":
                {
                    Letterindex = 4;
                    result = SearchWord(InputWord, Letterindex);
                    break;
                }
            case "ج":
                {
                    Letterindex = 5;
                    result = SearchWord(InputWord, Letterindex);
                    break;
                }
            case "چ":
                {
                    Letterindex = 6;
                    result = SearchWord(InputWord, Letterindex);
                    break;
                }
            case "ح":
                {
                    Letterindex = 7;
                    result = SearchWord(InputWord, Letterindex);
                    break;
                }
            case "خ":
                {
                    Letterindex = 8;
                    result = SearchWord(InputWord, Letterindex);
                    break;
                }
            case "د":
                {
                    Letterindex = 9;
                    result = SearchWord(InputWord, Letterindex);
                    break;
                }
            case "ذ":
                {
                    Letterindex = 10;
                    result = SearchWord(InputWord, Letterindex);
                    break;
                }
            case "ر":
                {
                    Letterindex = 11;
                    result = SearchWord(InputWord, Letterindex);
                    break;
                }
            case "ز":
                {
                    Letterindex = 12;
                    result = SearchWord(InputWord, Letterindex);
                    break;
                }
            case "ژ":
                {
                    Letterindex = 13;
                    result = SearchWord(InputWord, Letterindex);
                    break;
                }
            case "س":
                {
                    Letterindex = 14;
                    result = SearchWord(InputWord, Letterindex);
                    break;
                }
            case "ش":
                {
                    Letterindex = 15;
                    result = SearchWord(InputWord, Letterindex);
                    break;
                }
            case "ص":
                {
                    Letterindex = 16;
                    result = SearchWord(InputWord, Letterindex);
                    break;
                }
            case "ض":
                {
                    Letterindex = 17;
                    result = SearchWord(InputWord, Letterindex);
                    break;
                }
            case "ط":
                {
                    Letterindex = 18;
                    result = SearchWord(InputWord, Letterindex);
                    break;
                }
            case "ظ":
                {
                    Letterindex = 19;
                    result = SearchWord(InputWord, Letterindex);
                    break;
                }
            case "ع":
                {
                    Letterindex = 20;
                    result = SearchWord(InputWord, Letterindex);
                    break;
                }
            case "غ":
                {
                    Letterindex = 21;
                    result = SearchWord(InputWord, Letterindex);
                    break;
                }
            case "ف":
                {
                    Letterindex = 22;
                    result = SearchWord(InputWord, Letterindex);
                    break;
                }
            case "ق":
                {
                    Letterindex = 23;
                    result = SearchWord(InputWord, Letterindex);
                    break;
                }
            case "ک":
                {
                    Letterindex = 24;
                    result = SearchWord(InputWord, Letterindex);
                    break;
                }
            case "گ":
                {
                    Letterindex = 25;
                    result = SearchWord(InputWord, Letterindex);
                    break;
                }
            case "ل":
                {
                    Letterindex = 26;
                    result = SearchWord(InputWord, Letterindex);
                    break;
                }
            case "م":
                {
                    Letterindex = 27;
                    result = SearchWord(InputWord, Letterindex);
                    break;
                }
            case "ن":
                {
                    Letterindex = 28;
                    result = SearchWord(InputWord, Letterindex);
                    break;
                }
            case "و":
                {
                    Letterindex = 29;
                    result = SearchWord(InputWord, Letterindex);
                    break;
                }
            case "ه":
                {
                    Letterindex = 30;
                    result = SearchWord(InputWord, Letterindex);
                    break;
                }
            case "ی":
                {
                    Letterindex = 31;
                    result = SearchWord(InputWord, Letterindex);
                    break;
                }
        }

        return result;
    }
    /// <summary>
    /// Scans the inclusive range from AllIndexsMin to AllIndexsMax for the letter row and length
    /// column, using ordinal string equality. For example, a 5-letter word starting with ب uses row
    /// 1, column 3.
    /// </summary>
    bool SearchWord(string InputStr,int LetterIndex)
    {
        // A one-letter word gives -1 here; the list holds no word that short.
        int Lenght = InputStr.Length - 2;
        if (Lenght < 0) { return false; }
        // Words of 11 or more letters share column 8 with length 10, because the index coroutine
        // opens no new column for them. When a letter's words are ordered by length, such words
        // extend the length-10 run, so the scan over column 8 covers them.
        if (Lenght > 8) { Lenght = 8; }
        bool result = false;
        // The scan is linear within the run, so its cost grows with the number of words that share
        // the first letter and length.
        for (int i = AllIndexsMin[LetterIndex,Lenght] ; i <= AllIndexsMax[LetterIndex, Lenght]; i++)
        {
            if (AllWordList[i].Word1 == InputStr)
            {
                result = true;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Rebuilds the tables from the current AllWordList. Cells for letter and length pairs that are
    /// absent from the list keep their earlier values, since nothing resets them.
    /// </summary>
    public void IndexFinder()
    {
        StartCoroutine(IndexFinderCorutine());
    }

    /// <summary>
    /// Makes a single pass that tracks the current letter row and length, opening a column at the
    /// first index of each new length and closing it at the index before the next change. For
    /// example, with ب words at index 10 (2 letters) and at 11 and 12 (3 letters), the length
    /// changes at 11. Column 0 then closes at 10 and column 1 opens at 11, staying open through 12.
    /// </summary>
    IEnumerator IndexFinderCorutine()
    {
        string FirstLetter = AllWordList[3].Word1.Substring(0, 1);
        int Letterindex = 0;
        Min[Letterindex] = 1;
        int LetterLenght=2;
        for (int i = 0; i < AllWordList.Length; i++)
        {
            // Null or empty entries are skipped for grouping but do not split a run, so they end
            // up inside whichever range is open.
            if (AllWordList[i].Word1 != string.Empty && AllWordList[i].Word1 != null)
            {
                // A new first letter closes the previous letter's last length slot and whole range,
                // then restarts the length tracking at 2, so the check below opens the slot of the
                // new letter's first word.
                if (!AllWordList[i].Word1.StartsWith(FirstLetter))
                {
                    AllIndexsMax[Letterindex, LetterLenght - 2] = i - 1;
                    Max[Letterindex] = i - 1;
                    // A list with more than 32 distinct first letters pushes this row past the
                    // tables' 32 rows, and the next table write then throws
                    // IndexOutOfRangeException.
                    Letterindex++;
                    Min[Letterindex] = i;
                    FirstLetter = AllWordList[i].Word1.Substring(0, 1);
                    LetterLenght = 2;
                    // Yielding once per letter spreads the pass over about 32 pauses of 0.01 s
                    // each, so the tables are complete only some frames after Start.
                    yield return new WaitForSeconds(0.01f);
                }
                // Words of 11 or more letters are kept out of this check, so LetterLenght never
                // exceeds 10 and the column index stays within 0 to 8.
                if (AllWordList[i].Word1.Length != LetterLenght && AllWordList[i].Word1.Length < 11)
                {
                    AllIndexsMax[Letterindex, LetterLenght - 2] = i - 1;
                    LetterLenght = AllWordList[i].Word1.Length;
                    AllIndexsMin[Letterindex, LetterLenght - 2] = i;
                }
            }
            // The slot being filled reaches the list end until a later word closes it, so the last
            // letter's last slot, which nothing closes, ends there.
            AllIndexsMax[Letterindex, LetterLenght - 2] = AllWordList.Length - 1;
        }
    }
}
