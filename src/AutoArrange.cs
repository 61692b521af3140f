/*
 * Lays out the letters of a level's words on a square grid of numbered cells, so that each word
 * fills a chain of touching cells, then spawns one letter prefab per cell. An entry method picks
 * the grid size, either from an explicit cell count or from the saved season name and the level
 * number, and starts the matching placement routine. The 9, 16 and 25 cell routines are coroutines
 * that keep trying random layouts. The first word starts at a random cell, each later word starts
 * at the lowest free cell, and every word grows from neighbour to neighbour through the shared
 * OccupiedNumbers map. Only when all words fit does Put_Words read the WordPos arrays back, turn
 * cell numbers into world positions through a BasePosition table and instantiate letters; a failed
 * attempt clears the map and starts over. The 4 cell layout skips the search and uses one of seven
 * fixed orders for a single word.
 */
using UnityEngine;
using System.Collections;

public class AutoArrange : MonoBehaviour {

	/// <summary>
	/// Switched on when an arrangement starts and off by Put_Words or SetWordsOnScene_4 once the
	/// letters exist; both entry methods toggle this same object.
	/// </summary>
	public GameObject GearOBJ;

	/// <summary>
	/// Words of the current level, each split into single characters, one per grid cell. The number
	/// of words selects the switch case in the placement coroutines, and each word's length sets
	/// the size of its WordPos array.
	/// </summary>
	public string[] Words;

	/// <summary>
	/// Cell numbers for words one to six, one entry per letter in reading order: WordPos_1[i] is
	/// the cell of character i of Words[0]. Each array is recreated at its word's length on every
	/// attempt, and Get_WordPos_Array maps word index 0 to 5 onto these six fields, so a seventh
	/// word has no storage.
	/// </summary>
	public int[] WordPos_1;
	public int[] WordPos_2;
	public int[] WordPos_3;
	public int[] WordPos_4;
	public int[] WordPos_5;
	public int[] WordPos_6;

	/// <summary>
	/// Occupancy map shared by the placement helpers: the index is a cell number, 1 means taken and
	/// 0 free. It holds one more entry than there are cells because cells are numbered from 1,
	/// leaving index 0 unused. Each layout attempt replaces it with a fresh zeroed array.
	/// </summary>
	public int[] OccupiedNumbers;

	/// <summary>
	/// Counts layout attempts in the current coroutine run; set to 0 when a run begins and raised
	/// by one on each pass of the retry loop.
	/// </summary>
	private int tempindexcounter;

	#region NeighBoor_9
	/// <summary>
	/// Adjacency for the 3 by 3 grid, cells numbered 1 to 9 row by row from the top left: each
	/// array lists the cells touching that cell horizontally, vertically or diagonally. Order
	/// matters, because SetPosition_9 and FindNextPosition__InNine take the first free entry, so
	/// reordering an array changes which layouts come out.
	/// </summary>
	private int [] W_9_Neighboor_1 = {2, 4, 5};
	private int [] W_9_Neighboor_2 = {1, 3, 4, 5, 6};
	private int [] W_9_Neighboor_3 = {2, 5, 6};
	private int [] W_9_Neighboor_4 = {1, 2, 5, 7, 8};
	private int [] W_9_Neighboor_5 = {1, 2, 3, 4, 6, 7, 8, 9};
	private int [] W_9_Neighboor_6 = {2, 3, 5, 8, 9};
	private int [] W_9_Neighboor_7 = {4, 5, 8};
	private int [] W_9_Neighboor_8 = {4, 5, 6, 7, 9};
	private int [] W_9_Neighboor_9 = {5, 6, 8};
	#endregion

	#region NeighBoor_16
	/// <summary>
	/// Adjacency for the 4 by 4 grid, cells 1 to 16 row by row: corners have three neighbours, edge
	/// cells five and inner cells eight. Some entries are not sorted (cell 1 lists 2, 6, 5), and
	/// because the search takes the first free entry, this order decides which cell is tried first.
	/// </summary>
	private int [] W_16_Neighboor_1 = {2, 6, 5};
	private int [] W_16_Neighboor_2 = {1, 3, 7, 5, 6};
	private int [] W_16_Neighboor_3 = {2, 4, 6, 7, 8};
	private int [] W_16_Neighboor_4 = {3, 7, 8};

	private int [] W_16_Neighboor_5 = {1, 2, 10, 6, 9};
	private int [] W_16_Neighboor_6 = {1, 2, 3, 5, 7, 9, 10, 11};
	private int [] W_16_Neighboor_7 = {2, 3, 4, 6, 8, 10, 11, 12};
	private int [] W_16_Neighboor_8 = {3, 4, 7, 11, 12};

	private int [] W_16_Neighboor_9 = {5,6, 10, 13, 14};
	private int [] W_16_Neighboor_10 = {5, 6, 7, 9, 11, 13, 14, 15};
	private int [] W_16_Neighboor_11 = {6, 7, 8, 10, 12, 14, 15, 16};
	private int [] W_16_Neighboor_12 = {7, 8, 11, 15, 16};

	private int [] W_16_Neighboor_13 = {9, 10, 14};
	private int [] W_16_Neighboor_14 = {9, 10, 11, 13, 15};
	private int [] W_16_Neighboor_15 = {10, 11, 12, 14, 16};
	private int [] W_16_Neighboor_16 = {11, 12, 15};
	#endregion

	#region NeighBoor_25
	/// <summary>
	/// Adjacency for the 5 by 5 grid, cells 1 to 25 row by row, in the same form as the smaller
	/// grids. Worked example: cell 7 sits in row 2, column 2, so it touches 1, 2 and 3 above, 6 and
	/// 8 beside it, and 11, 12 and 13 below.
	/// </summary>
	private int [] W_25_Neighboor_1 = {2, 6, 7}; 
	private int [] W_25_Neighboor_2 = {1, 3, 6, 7, 8}; 
	private int [] W_25_Neighboor_3 = {2, 4, 7, 8, 9}; 
	private int [] W_25_Neighboor_4 = {3, 5, 8, 9, 10}; 
	private int [] W_25_Neighboor_5 = {4, 9, 10}; 

	private int [] W_25_Neighboor_6 = {1, 2, 7, 11, 12};
	private int [] W_25_Neighboor_7 = {1, 2, 3, 6, 8, 11, 12, 13};
	private int [] W_25_Neighboor_8 = {2, 3, 4, 7, 9, 12, 13, 14};
	private int [] W_25_Neighboor_9 = {3, 4, 5, 8, 10, 13, 14, 15}; 
	private int [] W_25_Neighboor_10 = {5, 4, 9, 14, 15}; 

	private int [] W_25_Neighboor_11 = {6, 7, 12, 16, 17}; 
	private int [] W_25_Neighboor_12 = {6, 7, 8, 11, 13, 16, 17, 18}; 
	private int [] W_25_Neighboor_13 = {7, 8, 9, 12, 14, 17, 18, 19}; 
	private int [] W_25_Neighboor_14 = {8, 9, 10, 13, 15, 18, 19, 20}; 
	private int [] W_25_Neighboor_15 = {9, 10, 14, 19, 20}; 

	private int [] W_25_Neighboor_16 = {11, 12, 17, 21, 22}; 
	private int [] W_25_Neighboor_17 = {11, 12, 13, 16, 18, 21, 22, 23}; 
	private int [] W_25_Neighboor_18 = {12, 13, 14, 17, 19, 22, 23, 24}; 
	private int [] W_25_Neighboor_19 = {13, 14, 15, 18, 23, 25, 24, 20}; 
	private int [] W_25_Neighboor_20 = {15, 14, 19, 25, 24}; 

	private int [] W_25_Neighboor_21 = {16, 17, 22}; 
	private int [] W_25_Neighboor_22 = {16, 17, 18, 21, 23}; 
	private int [] W_25_Neighboor_23 = {17, 18, 19, 22, 24}; 
	private int [] W_25_Neighboor_24 = {23, 18, 19, 25, 20}; 
	private int [] W_25_Neighboor_25 = {19, 20, 24}; 
	#endregion

	#region PositionBase_4
	/// <summary>
	/// World positions for the 2 by 2 layout, indexed by cell number. Entry 0 is a zero vector that
	/// no placement reads, so cell numbers 1 to 4 index the table directly. Cells 1 and 2 form the
	/// top row and 3 and 4 the bottom row, all at z of -5.
	/// </summary>
	private Vector3[] Words_BasePosition_4 =
	{
		new Vector3(0f, 0f, 0f), 
		new Vector3(-2.3f, 3.7f, -5f), new Vector3(2.5f, 	3.7f, 	-5f), 
		new Vector3(-2.3f, -1.1f, -5f), new Vector3(2.5f, 	-1.1f, 	-5f)
	};
	#endregion

	#region PositionBase_9
	/// <summary>
	/// Positions for the 3 by 3 grid, row by row from the top left, with columns 3.3 units apart
	/// and rows 3.25 units apart. Index 0 is padding, so a cell number from the adjacency tables is
	/// also the index here.
	/// </summary>
	private Vector3[] Words_BasePosition_9 = 
	{
		new Vector3(0f, 0f, 0f), 
		new Vector3(-3.3f, 4.6f, -5f), new Vector3(0f, 4.6f, -5f), new Vector3(3.3f, 4.6f, -5f), 
		new Vector3(-3.3f, 1.35f, -5f), new Vector3(0f, 1.35f, -5f), new Vector3(3.3f, 1.35f, -5f), 
		new Vector3(-3.3f, -1.9f, -5f), new Vector3(0f, -1.9f, -5f), new Vector3(3.3f, -1.9f, -5f)
	};
	#endregion

	#region PositionBase_16
	/// <summary>
	/// Positions for the 4 by 4 grid: columns at x of -3.7, -1.17, 1.36 and 3.9, about 2.53 apart,
	/// and rows 2.5 apart. Put_Words receives this table together with a letter scale of 1.65.
	/// </summary>
	private Vector3[] Words_BasePosition_16 = 
	{
		new Vector3(0f, 0f, 0f), 
		new Vector3(-3.7f, 5.2f, -5f), new Vector3(-1.17f, 5.2f, 	-5f), new Vector3(1.36f, 5.2f, -5f), new Vector3(3.9f, 5.2f, -5f), 
		new Vector3(-3.7f, 2.7f, -5f), new Vector3(-1.17f, 2.7f, 	-5f), new Vector3(1.36f, 2.7f, -5f), new Vector3(3.9f, 2.7f, -5f), 
		new Vector3(-3.7f, 0.2f, -5f), new Vector3(-1.17f, 0.2f, 	-5f), new Vector3(1.36f, 0.2f, -5f), new Vector3(3.9f, 0.2f, -5f), 
		new Vector3(-3.7f, -2.3f, -5f), new Vector3(-1.17f, -2.3f, 	-5f), new Vector3(1.36f, -2.3f, -5f), new Vector3(3.9f, -2.3f, -5f)
	};
	#endregion

	#region PositionBase_25
	/// <summary>
	/// Positions for the 5 by 5 grid on a 2 unit spacing in both directions. For example, cell 13,
	/// the centre cell, maps to entry 13, which is (0, 1.4, -5).
	/// </summary>
	private Vector3[] Words_BasePosition_25 = 
	{
		new Vector3(0f, 0f, 0f), 
		new Vector3(-4f, 5.4f, -5f), new Vector3(-2f, 5.4f, -5f), new Vector3(0f, 5.4f, -5f), new Vector3(2f, 5.4f, -5f), new Vector3(4f, 5.4f, -5f), 
		new Vector3(-4f, 3.4f, -5f), new Vector3(-2f, 3.4f, -5f), new Vector3(0f, 3.4f, -5f), new Vector3(2f, 3.4f, -5f), new Vector3(4f, 3.4f, -5f), 
		new Vector3(-4f, 1.4f, -5f), new Vector3(-2f, 1.4f, -5f), new Vector3(0f, 1.4f, -5f), new Vector3(2f, 1.4f, -5f), new Vector3(4f, 1.4f, -5f), 
		new Vector3(-4f, -0.6f, -5f), new Vector3(-2f, -0.6f, -5f), new Vector3(0f, -0.6f, -5f), new Vector3(2f, -0.6f, -5f), new Vector3(4f, -0.6f, -5f), 
		new Vector3(-4f, -2.6f, -5f), new Vector3(-2f, -2.6f, -5f), new Vector3(0f, -2.6f, -5f), new Vector3(2f, -2.6f, -5f), new Vector3(4f, -2.6f, -5f)
	};
	#endregion

	public string[] tempwords = new string[4];

	/// <summary>
	/// Starts an arrangement for an explicitly given cell count. Only 9, 16 and 25 start a
	/// coroutine; any other value, including 4, logs the count and returns with GearOBJ still
	/// active and no letters placed.
	/// </summary>
	public void M_StartArrange(string[] levelwords, int LevelDimention)
	{
		// Switched on before the coroutine starts, so it stays visible through the timed retries.
		GearOBJ.SetActive(true);
		// Stored before the coroutine starts because the placement routines and Put_Words read
		// this field rather than a parameter.
		Words = levelwords;
		Debug.Log("level dim:   " + LevelDimention);
		if(LevelDimention == 9)
		{
			StartCoroutine(SetWordsOnScene_9());	
		}
		else if(LevelDimention == 16)
		{
			StartCoroutine(SetWordsOnScene_16());	
		}
		else if(LevelDimention == 25)
		{
			StartCoroutine(SetWordsOnScene_25());	
		}
	}

	/// <summary>
	/// Chooses the grid from the season name saved in PlayerPrefs and the level number, then starts
	/// the matching layout. For example, Foods level 60 fails 60 &lt; 51 and passes 60 &lt; 121, so
	/// it gets the 16 cell grid. Animals levels from 101 and Foods levels from 121 match no branch
	/// and place nothing.
	/// </summary>
	public void StartArrange(string[] levelwords, int currentLevelID)
	{
		// GearOBJ and Words are set just as in M_StartArrange before any layout is chosen.
		GearOBJ.SetActive(true);
		Words = levelwords;

		// Reads the season saved under the key SeasonType; when nothing has been saved there,
		// Animals is used.
		string SeasonName = PlayerPrefs.GetString("SeasonType", "Animals");

		if(SeasonName == "Animals")
		{
			if(currentLevelID < 21)
			{
				// The 4 cell layout runs synchronously rather than as a coroutine, so its letters
				// exist as soon as this call returns.
				SetWordsOnScene_4();
			}
			else if(currentLevelID < 101)
			{
				StartCoroutine(SetWordsOnScene_9());
			}
		}
		else if(SeasonName == "Foods")
		{
			if(currentLevelID < 51)
			{
				StartCoroutine(SetWordsOnScene_9());	
			}
			else if(currentLevelID < 121)
			{
				StartCoroutine(SetWordsOnScene_16());	
			}
		}
		else if(SeasonName == "Objects")
		{
			// Every Objects level from 82 up uses the 25 cell grid, because this branch has no
			// upper bound.
			if(currentLevelID < 82)
			{
				StartCoroutine(SetWordsOnScene_16());	
			}
			else
			{
				StartCoroutine(SetWordsOnScene_25());	
			}
		}
		else if(SeasonName == "Cities")
		{
			// Cities and AllInOne use the 25 cell grid at any level number. A season name that
			// matches none of the strings starts nothing.
			StartCoroutine(SetWordsOnScene_25());	
		}
		else if(SeasonName == "AllInOne")
		{
			StartCoroutine(SetWordsOnScene_25());	
		}
	}

	/// <summary>
	/// Reloads the scene that is currently loaded, which discards every letter object instantiated
	/// in it together with the rest of the scene state.
	/// </summary>
	public void Reset()
	{
		Application.LoadLevel(Application.loadedLevel);
	}

	/// <summary>
	/// Places a single word on the 2 by 2 layout without a search: one of seven fixed orders gives
	/// the cell for each letter. Only Words[0] is read, and only its first four characters, so that
	/// word must have at least four characters for Substring to succeed.
	/// </summary>
	private void SetWordsOnScene_4()
	{

	// Each array maps letter index to cell. p4 = {4, 1, 3, 2} puts letter 0 in cell 4 at the
	// bottom right, letter 1 in cell 1, letter 2 in cell 3 and letter 3 in cell 2.
	int[] p1 = {1, 2, 3, 4};
	int[] p2 = {4, 3, 2, 1};
	int[] p3 = {1, 2, 4, 3};
	int[] p4 = {4, 1, 3, 2};
	int[] p5 = {2, 3, 1, 4};
	int[] p6 = {2, 1, 4, 3};
	int[] p7 = {3, 1, 4, 2};

	// With integer arguments the upper bound is exclusive, so rnd runs from 1 to 7. Every case
	// below is reachable, and each of the seven replaces the initial new int[4].
	int rnd = Random.Range(1, 8);
	int[] selectedRoute = new int[4];

	switch(rnd)
	{
		case 1: selectedRoute = p1; break;
		case 2: selectedRoute = p2; break;
		case 3: selectedRoute = p3; break;
		case 4: selectedRoute = p4; break;
		case 5: selectedRoute = p5; break;
		case 6: selectedRoute = p6; break;
		case 7: selectedRoute = p7; break;
	}

	for (int j = 0; j < 4; j++)
	{
		// Letters here are scaled to 3, larger than the 2, 1.65 and 1.32 used on the 9, 16 and 25
		// cell grids.
		PutLetters(Words[0].Substring(j, 1), Words_BasePosition_4[selectedRoute[j]], 3);
	}

	// Switched off straight away because all four letters were instantiated synchronously above.
	GearOBJ.SetActive(false);				
	}

	/// <summary>
	/// Coroutine that searches for a layout of one to three words on the 3 by 3 grid. Each pass of
	/// the while loop is one attempt: a fresh occupancy map, a random first cell, then one
	/// SetPosition_9 call per word with a 0.1 second wait after each. A failed word triggers
	/// continue, which discards the attempt and retries from scratch. A complete layout calls
	/// Put_Words, leaves the switch, and yield break ends the coroutine. There is no limit on
	/// retries.
	/// </summary>
	private IEnumerator SetWordsOnScene_9()
	{
		tempindexcounter = 0;

		while(true)
		{
			tempindexcounter ++;

			// Ten entries, so cell numbers 1 to 9 index it directly. Replacing the array is what
			// undoes a failed attempt, because SetPosition_9 returns false without clearing the
			// cells it has already marked.
			OccupiedNumbers = new int[10];

			// Integer Random.Range excludes the upper bound, giving a start cell from 1 to 9. Only
			// the first word starts at random.
			int Candidate_num = Random.Range(1, 10);

			bool SetPosresult;

			// The word count selects the case. A count with no case, 0 or more than three here,
			// goes past the switch to yield break, so the coroutine ends with no letters placed
			// and GearOBJ still visible.
			switch (Words.Length) 
			{
				case 1:

					// The position array gets one slot per letter before placement, because
					// SetPosition_9 fills it by index and uses its length as the number of cells
					// to claim.
					WordPos_1 = new int[Words[0].Length];
					
					// Set Array Position
					SetPosresult = SetPosition_9(Candidate_num, WordPos_1);
					// The wait spreads attempts across frames, so repeated failures retry at
					// intervals of at least 0.1 seconds instead of all running inside a single
					// frame.
					yield return new WaitForSeconds(0.1f);

					//Put Word
					if(SetPosresult == true)
					{
						Put_Words(Words_BasePosition_9, 2f);
					}
					else
					{
						// Inside a switch, continue applies to the enclosing while loop, so this
						// starts a new attempt with a new occupancy map and a new random start
						// cell.
						continue;
					}
					// Reached only after Put_Words. Leaving the switch leads to the yield break
					// that finishes the coroutine.
					break;

				case 2:
				
					WordPos_1 = new int[Words[0].Length];
					
					// Set Array Position First Word
					SetPosresult = SetPosition_9(Candidate_num, WordPos_1);
					yield return new WaitForSeconds(0.1f);

					if(SetPosresult == true)
					{
						// Later words start at the lowest-numbered free cell rather than a random
						// one, so after the first word the layout follows from the random start
						// and the table order. For example, if word one took cells 5, 1 and 2, the
						// second word starts at cell 3.
						WordPos_2 = new int[Words[1].Length];
						
						// Set Array Position Second Word
						SetPosresult = SetPosition_9(MakeCandidatePlaceNum(OccupiedNumbers), WordPos_2);
						yield return new WaitForSeconds(0.1f);

						if(SetPosresult == false)
						{
						  	// A second word that cannot be completed also throws away the first
						  	// word's placement; the whole layout is retried, not just this word.
						  	continue;
						}
						else
						{
							//Put Words
							Put_Words(Words_BasePosition_9, 2f);
						}
					}
					else
					{
						continue;
					}
					break;

				case 3:

					WordPos_1 = new int[Words[0].Length];
					
					// Set Array Position First Word
					SetPosresult = SetPosition_9(Candidate_num, WordPos_1);
					yield return new WaitForSeconds(0.1f);

					if(SetPosresult == true)
					{
						WordPos_2 = new int[Words[1].Length];
						
						// Set Array Position Second Word
						SetPosresult = SetPosition_9(MakeCandidatePlaceNum(OccupiedNumbers), WordPos_2);
						yield return new WaitForSeconds(0.1f);

						if(SetPosresult == false)
						{
						  	continue;
						}
						else
						{
							// The third word also starts at the lowest free cell, which by now
							// excludes the cells of both earlier words.
							WordPos_3 = new int[Words[2].Length];
						
							// Set Array Position Third Word
							SetPosresult = SetPosition_9(MakeCandidatePlaceNum(OccupiedNumbers), WordPos_3);
							yield return new WaitForSeconds(0.1f);

							if(SetPosresult == false)
							{
							  	continue;
							}
							else
							{
								//Put Words
								Put_Words(Words_BasePosition_9, 2f);
							}
						}
					}
					else
					{
						continue;
					}
					break;
			}
			// Reached after a successful layout or an unmatched word count. Failed attempts never
			// get here, because their continue jumps back to the top of the loop.
			yield break;
		}
	}

	/// <summary>
	/// Runs the same retry procedure as SetWordsOnScene_9 on the 4 by 4 grid, handling one to six
	/// words and placing letters at scale 1.65.
	/// </summary>
	private IEnumerator SetWordsOnScene_16()
	{
		tempindexcounter = 0;

		while(true)
		{
			tempindexcounter ++;
			// Seventeen entries, so cells 1 to 16 index it directly, with index 0 unused.
			OccupiedNumbers = new int[17];

			// Random start cell from 1 to 16, since the upper bound is exclusive.
			int Candidate_num = Random.Range(1, 17);

			bool SetPosresult;

			// Cases 1 to 6 repeat the same nested pattern, one level deeper per word. Seven or
			// more words match no case, and the coroutine ends without placing letters.
			switch (Words.Length) 
			{
				case 1:

					WordPos_1 = new int[Words[0].Length];
					
					// Set Array Position
					SetPosresult = SetPosition_16(Candidate_num, WordPos_1);
					yield return new WaitForSeconds(0.1f);

					//Put Word
					if(SetPosresult == true)
					{
						// Scale 1.65 goes with the tighter spacing of Words_BasePosition_16.
						Put_Words(Words_BasePosition_16, 1.65f);
					}
					else
					{
						continue;
					}
					break;

				case 2:
				
					WordPos_1 = new int[Words[0].Length];
					
					// Set Array Position First Word
					SetPosresult = SetPosition_16(Candidate_num, WordPos_1);
					yield return new WaitForSeconds(0.1f);

					if(SetPosresult == true)
					{
						WordPos_2 = new int[Words[1].Length];
						
						// Set Array Position Second Word
						SetPosresult = SetPosition_16(MakeCandidatePlaceNum(OccupiedNumbers), WordPos_2);
						yield return new WaitForSeconds(0.1f);

						if(SetPosresult == false)
						{
						  	continue;
						}
						else
						{
							//Put Words
							Put_Words(Words_BasePosition_16, 1.65f);
						}
					}
					else
					{
						continue;
					}
					break;

				case 3:

					WordPos_1 = new int[Words[0].Length];
					
					// Set Array Position First Word
					SetPosresult = SetPosition_16(Candidate_num, WordPos_1);
					yield return new WaitForSeconds(0.1f);

					if(SetPosresult == true)
					{
						WordPos_2 = new int[Words[1].Length];
						
						// Set Array Position Second Word
						SetPosresult = SetPosition_16(MakeCandidatePlaceNum(OccupiedNumbers), WordPos_2);
						yield return new WaitForSeconds(0.1f);

						if(SetPosresult == false)
						{
						  	continue;
						}
						else
						{
							WordPos_3 = new int[Words[2].Length];
						
							// Set Array Position Third Word
							SetPosresult = SetPosition_16(MakeCandidatePlaceNum(OccupiedNumbers), WordPos_3);
							yield return new WaitForSeconds(0.1f);

							if(SetPosresult == false)
							{
							  	continue;
							}
							else
							{
								//Put Words
								Put_Words(Words_BasePosition_16, 1.65f);
							}
						}
					}
					else
					{
						continue;
					}
					break;

				// Four words: the first starts at the random cell and each of the rest at the
				// lowest free cell when its turn comes. Because every placement marks its cells
				// before the next start is chosen, the words claim cells in order.
				case 4:
				
					WordPos_1 = new int[Words[0].Length];
					
					// Set Array Position First Word
					SetPosresult = SetPosition_16(Candidate_num, WordPos_1);
					yield return new WaitForSeconds(0.1f);

					if(SetPosresult == true)
					{
						WordPos_2 = new int[Words[1].Length];
						
						// Set Array Position Second Word
						SetPosresult = SetPosition_16(MakeCandidatePlaceNum(OccupiedNumbers), WordPos_2);
						yield return new WaitForSeconds(0.1f);

						if(SetPosresult == false)
						{
						  	continue;
						}
						else
						{
							WordPos_3 = new int[Words[2].Length];
						
							// Set Array Position Third Word
							SetPosresult = SetPosition_16(MakeCandidatePlaceNum(OccupiedNumbers), WordPos_3);
							yield return new WaitForSeconds(0.1f);

							if(SetPosresult == false)
							{
							  	continue;
							}
							else
							{
								// The fourth word is sized and placed only after the third has
								// fit, since its start cell depends on all the marks made so far.
								WordPos_4 = new int[Words[3].Length];
						
								// Set Array Position Forth Word
								SetPosresult = SetPosition_16(MakeCandidatePlaceNum(OccupiedNumbers), WordPos_4);
								yield return new WaitForSeconds(0.1f);

								if(SetPosresult == false)
								{
								  	continue;
								}
								else
								{
									//Put Words
									Put_Words(Words_BasePosition_16, 1.65f);
								}
							}
						}
					}
					else
					{
						continue;
					}
					break;

				case 5:

					WordPos_1 = new int[Words[0].Length];

					// Set Array Position First Word
					SetPosresult = SetPosition_16(Candidate_num, WordPos_1);
					yield return new WaitForSeconds(0.1f);

					if(SetPosresult == true)
					{
						WordPos_2 = new int[Words[1].Length];

						// Set Array Position Second Word
						SetPosresult = SetPosition_16(MakeCandidatePlaceNum(OccupiedNumbers), WordPos_2);
						yield return new WaitForSeconds(0.1f);

						if(SetPosresult == false)
						{
						  	continue;
						}
						else
						{
							WordPos_3 = new int[Words[2].Length];

							// Set Array Position Third Word
							SetPosresult = SetPosition_16(MakeCandidatePlaceNum(OccupiedNumbers), WordPos_3);
							yield return new WaitForSeconds(0.1f);

							if(SetPosresult == false)
							{
							  	continue;
							}
							else
							{
								WordPos_4 = new int[Words[3].Length];

								// Set Array Position Forth Word
								SetPosresult = SetPosition_16(MakeCandidatePlaceNum(OccupiedNumbers), WordPos_4);
								yield return new WaitForSeconds(0.1f);

								if(SetPosresult == false)
								{
								  	continue;
								}
								else
								{
									// The fifth word is placed by the same rule once the fourth
									// has fit.
									WordPos_5 = new int[Words[4].Length];

									// Set Array Position Fifth Word
									SetPosresult = SetPosition_16(MakeCandidatePlaceNum(OccupiedNumbers), WordPos_5);
									yield return new WaitForSeconds(0.1f);

									if(SetPosresult == false)
									{
									  	continue;
									}
									else
									{
										//Put Words
										Put_Words(Words_BasePosition_16, 1.65f);
									}
								}
							}
						}
					}
					else
					{
						continue;
					}
					break;

				case 6:

					WordPos_1 = new int[Words[0].Length];

					// Set Array Position First Word
					SetPosresult = SetPosition_16(Candidate_num, WordPos_1);
					yield return new WaitForSeconds(0.1f);

					if(SetPosresult == true)
					{
						WordPos_2 = new int[Words[1].Length];

						// Set Array Position Second Word
						SetPosresult = SetPosition_16(MakeCandidatePlaceNum(OccupiedNumbers), WordPos_2);
						yield return new WaitForSeconds(0.1f);

						if(SetPosresult == false)
						{
						  	continue;
						}
						else
						{
							WordPos_3 = new int[Words[2].Length];

							// Set Array Position Third Word
							SetPosresult = SetPosition_16(MakeCandidatePlaceNum(OccupiedNumbers), WordPos_3);
							yield return new WaitForSeconds(0.1f);

							if(SetPosresult == false)
							{
							  	continue;
							}
							else
							{
								WordPos_4 = new int[Words[3].Length];

								// Set Array Position Forth Word
								SetPosresult = SetPosition_16(MakeCandidatePlaceNum(OccupiedNumbers), WordPos_4);
								yield return new WaitForSeconds(0.1f);

								if(SetPosresult == false)
								{
								  	continue;
								}
								else
								{
									WordPos_5 = new int[Words[4].Length];

									// Set Array Position Fifth Word
									SetPosresult = SetPosition_16(MakeCandidatePlaceNum(OccupiedNumbers), WordPos_5);
									yield return new WaitForSeconds(0.1f);

									if(SetPosresult == false)
									{
									  	continue;
									}
									else
									{
										// The sixth word uses WordPos_6, the last of the position
										// fields; Get_WordPos_Array reads it back as word index 5.
										WordPos_6 = new int[Words[5].Length];

										// Set Array Position Sixth Word
										SetPosresult = SetPosition_16(MakeCandidatePlaceNum(OccupiedNumbers), WordPos_6);
										yield return new WaitForSeconds(0.1f);

										if(SetPosresult == false)
										{
										  	continue;
										}
										else
										{
											//Put Words
											Put_Words(Words_BasePosition_16, 1.65f);
										}
									}
								}
							}
						}
					}
					else
					{
						continue;
					}
					break;
			}
			// Ends the coroutine after a successful layout or an unmatched word count.
			yield break;
		}
	}

	/// <summary>
	/// Runs the same retry procedure on the 5 by 5 grid for one to six words, placing letters at
	/// scale 1.32.
	/// </summary>
	private IEnumerator SetWordsOnScene_25()
	{
		tempindexcounter = 0;

		while(true)
		{
			tempindexcounter ++;

			// Twenty-six entries: cells 1 to 25 plus the unused index 0.
			OccupiedNumbers = new int[26];
			
			// Random start cell from 1 to 25.
			int Candidate_num = Random.Range(1, 26);
			
			bool SetPosresult;
			
			switch (Words.Length) 
			{
				case 1:

					WordPos_1 = new int[Words[0].Length];
					
					// Set Array Position
					SetPosresult = SetPosition_25(Candidate_num, WordPos_1);
					yield return new WaitForSeconds(0.1f);
					
					//Put Word
					if(SetPosresult == true)
					{
						// Scale 1.32 goes with the 2 unit spacing of Words_BasePosition_25.
						Put_Words(Words_BasePosition_25, 1.32f);
					}
					else
					{
						continue;
					}
					break;
				case 2:
					
					WordPos_1 = new int[Words[0].Length];
					
					// Set Array Position First Word
					SetPosresult = SetPosition_25(Candidate_num, WordPos_1);
					yield return new WaitForSeconds(0.1f);
					
					if(SetPosresult == true)
					{
						WordPos_2 = new int[Words[1].Length];
						
						// Set Array Position Second Word
						SetPosresult = SetPosition_25(MakeCandidatePlaceNum(OccupiedNumbers), WordPos_2);
						yield return new WaitForSeconds(0.1f);
						
						if(SetPosresult == false)
						{
						  	continue;
						}
						else
						{
							//Put Words
							Put_Words(Words_BasePosition_25, 1.32f);
						}
					}
					else
					{
						continue;
					}
					break;
				case 3:
					
					WordPos_1 = new int[Words[0].Length];
					
					// Set Array Position First Word
					SetPosresult = SetPosition_25(Candidate_num, WordPos_1);
					
					if(SetPosresult == true)
					{
						WordPos_2 = new int[Words[1].Length];
						
						// Set Array Position Second Word
						SetPosresult = SetPosition_25(MakeCandidatePlaceNum(OccupiedNumbers), WordPos_2);
						yield return new WaitForSeconds(0.1f);
						
						if(SetPosresult == false)
						{
						  	continue;
						}
						else
						{
							// The third word's start is computed only now, so it takes account of
							// the cells claimed by both earlier words.
							WordPos_3 = new int[Words[2].Length];
						
							// Set Array Position Third Word
							SetPosresult = SetPosition_25(MakeCandidatePlaceNum(OccupiedNumbers), WordPos_3);
							yield return new WaitForSeconds(0.1f);
							
							if(SetPosresult == false)
							{
							  	continue;
							}
							else
							{
								//Put Words
								Put_Words(Words_BasePosition_25, 1.32f);
							}
						}
					}
					else
					{
						continue;
					}
					break;
				case 4:
					
					WordPos_1 = new int[Words[0].Length];
					
					// Set Array Position First Word
					SetPosresult = SetPosition_25(Candidate_num, WordPos_1);
					yield return new WaitForSeconds(0.1f);
					
					if(SetPosresult == true)
					{
						WordPos_2 = new int[Words[1].Length];
						
						// Set Array Position Second Word
						SetPosresult = SetPosition_25(MakeCandidatePlaceNum(OccupiedNumbers), WordPos_2);
						yield return new WaitForSeconds(0.1f);
						
						if(SetPosresult == false)
						{
						  	continue;
						}
						else
						{
							WordPos_3 = new int[Words[2].Length];
						
							// Set Array Position Third Word
							SetPosresult = SetPosition_25(MakeCandidatePlaceNum(OccupiedNumbers), WordPos_3);
							yield return new WaitForSeconds(0.1f);
							
							if(SetPosresult == false)
							{
							  	continue;
							}
							else
							{
								WordPos_4 = new int[Words[3].Length];
						
								// Set Array Position Forth Word
								SetPosresult = SetPosition_25(MakeCandidatePlaceNum(OccupiedNumbers), WordPos_4);
								yield return new WaitForSeconds(0.1f);
								
								if(SetPosresult == false)
								{
								  	continue;
								}
								else
								{
									//Put Words
									Put_Words(Words_BasePosition_25, 1.32f);
								}
							}
						}
					}
					else
					{
						continue;
					}
					break;
				case 5:
					
					WordPos_1 = new int[Words[0].Length];
					
					// Set Array Position First Word
					SetPosresult = SetPosition_25(Candidate_num, WordPos_1);
					yield return new WaitForSeconds(0.1f);
					
					if(SetPosresult == true)
					{
						WordPos_2 = new int[Words[1].Length];
						
						// Set Array Position Second Word
						SetPosresult = SetPosition_25(MakeCandidatePlaceNum(OccupiedNumbers), WordPos_2);
						yield return new WaitForSeconds(0.1f);
						
						if(SetPosresult == false)
						{
						  	continue;
						}
						else
						{
							WordPos_3 = new int[Words[2].Length];
						
							// Set Array Position Third Word
							SetPosresult = SetPosition_25(MakeCandidatePlaceNum(OccupiedNumbers), WordPos_3);
							yield return new WaitForSeconds(0.1f);
							
							if(SetPosresult == false)
							{
							  	continue;
							}
							else
							{
								WordPos_4 = new int[Words[3].Length];
						
								// Set Array Position Forth Word
								SetPosresult = SetPosition_25(MakeCandidatePlaceNum(OccupiedNumbers), WordPos_4);
								yield return new WaitForSeconds(0.1f);
								
								if(SetPosresult == false)
								{
								  	continue;
								}
								else
								{
									WordPos_5 = new int[Words[4].Length];
						
									// Set Array Position Fifth Word
									SetPosresult = SetPosition_25(MakeCandidatePlaceNum(OccupiedNumbers), WordPos_5);
									yield return new WaitForSeconds(0.1f);
									
									if(SetPosresult == false)
									{
									  	continue;
									}
									else
									{
										//Put Words
										Put_Words(Words_BasePosition_25, 1.32f);
									}
								}
							}
						}
					}
					else
					{
						continue;
					}
					break;
				// Six words is the largest count handled; all six must fit in one attempt before
				// anything is instantiated.
				case 6:
					
					WordPos_1 = new int[Words[0].Length];
					
					// Set Array Position First Word
					SetPosresult = SetPosition_25(Candidate_num, WordPos_1);
					yield return new WaitForSeconds(0.1f);
					
					if(SetPosresult == true)
					{
						WordPos_2 = new int[Words[1].Length];
						
						// Set Array Position Second Word
						SetPosresult = SetPosition_25(MakeCandidatePlaceNum(OccupiedNumbers), WordPos_2);
						yield return new WaitForSeconds(0.1f);
						
						if(SetPosresult == false)
						{
						  	continue;
						}
						else
						{
							WordPos_3 = new int[Words[2].Length];
						
							// Set Array Position Third Word
							SetPosresult = SetPosition_25(MakeCandidatePlaceNum(OccupiedNumbers), WordPos_3);
							yield return new WaitForSeconds(0.1f);
							
							if(SetPosresult == false)
							{
							  	continue;
							}
							else
							{
								WordPos_4 = new int[Words[3].Length];
						
								// Set Array Position Forth Word
								SetPosresult = SetPosition_25(MakeCandidatePlaceNum(OccupiedNumbers), WordPos_4);
								yield return new WaitForSeconds(0.1f);
								
								if(SetPosresult == false)
								{
								  	continue;
								}
								else
								{
									WordPos_5 = new int[Words[4].Length];
						
									// Set Array Position Fifth Word
									SetPosresult = SetPosition_25(MakeCandidatePlaceNum(OccupiedNumbers), WordPos_5);
									yield return new WaitForSeconds(0.1f);
									
									if(SetPosresult == false)
									{
									  	continue;
									}
									else
									{
										WordPos_6 = new int[Words[5].Length];
						
										// Set Array Position Sixth Word
										SetPosresult = SetPosition_25(MakeCandidatePlaceNum(OccupiedNumbers), WordPos_6);
										yield return new WaitForSeconds(0.1f);
										
										if(SetPosresult == false)
										{
										  	continue;
										}
										else
										{
											//Put Words
											Put_Words(Words_BasePosition_25, 1.32f);
										}
									}
								}
							}
						}
					}
					else
					{
						continue;
					}
					break;
			}
			// Stops the coroutine; without it the while loop would begin another attempt after a
			// successful layout.
			yield break;
		}
	}

	// ------------------------------------------------------------------------- Put Words
	private void Put_Words(Vector3[] words_BasePosition, float scaleRate)
	{
		// Turns the stored cell numbers into letter objects: for each word w, character i goes to
		// the base position of cell Get_WordPos_Array(w)[i], scaled by scaleRate. It must run only
		// after every WordPos array up to Words.Length has been filled in the current attempt, as
		// the layout routines ensure. For example, with WordPos_1 = {5, 1, 2} on the 3 by 3 grid,
		// the first letter lands at (0, 1.35, -5).
		for (int w = 0; w < Words.Length; w++) 
		{
			int[] wordPos = Get_WordPos_Array(w);
			// Iterates over the position array, whose length was set from Words[w].Length in the
			// same attempt.
			for (int i = 0; i < wordPos.Length; i++) 
			{
				// Substring(i, 1) takes one UTF-16 unit, and PutLetters matches single-character
				// strings, so each letter of a word must be one such unit.
				PutLetters(Words[w].Substring(i, 1), words_BasePosition[ wordPos[i] ], scaleRate); 
			}
		}
		// Switched off only once every letter of every word exists.
		GearOBJ.SetActive(false);	
	}

	/// <summary>
	/// Waits half a second, then advances to the next level through the LevelManager component on
	/// the object tagged LevelManager. It must be started with StartCoroutine for the wait to
	/// happen at all.
	/// </summary>
	public IEnumerator AutoNext()
	{
		yield return new WaitForSeconds(0.5f);
		GameObject.FindGameObjectWithTag("LevelManager").GetComponent<LevelManager>().NextLevel();
	}

	// ------------------------------------------------------------------------- Set Position
	private bool SetPosition_9(int candid_num_current, int[] candid_pos)
	{
		// Claims a chain of touching free cells for one word, writing one cell per letter into
		// candid_pos and marking each in OccupiedNumbers. The word starts at candid_num_current.
		// Its second letter takes the first free entry in that cell's neighbour list, and every
		// later letter comes from FindNextPosition__InNine given the two most recent cells.
		// Returns false at the first dead end; cells marked before that stay marked, which is why
		// callers replace OccupiedNumbers before retrying.
		bool result = true;

		// Letter 0 always sits on the start cell the caller chose, which is random for the first
		// word and the lowest free cell for later ones.
		candid_pos[0] = candid_num_current;

		// lastNum holds the cell before the current one, which FindNextPosition__InNine uses to
		// prefer cells touching both.
		int lastNum = candid_num_current;
		
		int[] neighboors = Get_Neighboor_9(candid_num_current);
		
		// The first free neighbour in table order wins. Example: starting at 5 on an empty map,
		// the neighbours are {1, 2, 3, 4, 6, 7, 8, 9}, so cell 1 becomes the second letter.
		for (int i = 0; i < neighboors.Length; i++)
		 {
			if(OccupiedNumbers[neighboors[i]] == 0)
			{
				candid_num_current = neighboors[i];
				candid_pos[1] = candid_num_current;
				break;
			}
		}

		// Both cells are marked only after the neighbour scan, so the scan sees the map as it was
		// before this word.
		OccupiedNumbers[lastNum] = 1;
		OccupiedNumbers[candid_num_current] = 1; 

		// h runs from 1 to Length - 2 and each pass fills index h + 1, so this loop fills indexes
		// 2 to Length - 1 after indexes 0 and 1 were set above. Continuing the example with a
		// three-letter word, FindNextPosition__InNine(5, 1) returns 2, giving {5, 1, 2}.
		for (int h = 1; h < candid_pos.Length - 1; h ++) 
		{
			int newNum = FindNextPosition__InNine(lastNum, candid_num_current);

			if(newNum != -1)
			{
				candid_pos[h+1] = newNum;
				OccupiedNumbers[newNum] = 1;
				// Shifts the pair forward so the next search uses the two latest cells.
				lastNum = candid_num_current;
				candid_num_current = newNum;
			}
			else
			{
				// A dead end fails the whole word, and the layout coroutine then discards the
				// attempt.
				result = false;
				return result;
			}
		}
		return result;
	}

	/// <summary>
	/// Builds chains the same way as SetPosition_9, using the 4 by 4 tables and
	/// FindNextPosition__Insixteen. Starting at cell 1 on an empty map, the list {2, 6, 5} gives 2
	/// as the second letter.
	/// </summary>
	private bool SetPosition_16(int candid_num_current, int[] candid_pos)
	{
		bool result = true;
		
		candid_pos[0] = candid_num_current;
		
		int lastNum = candid_num_current;
		
		int[] neighboors = Get_Neighboor_16(candid_num_current);
		
		for (int i = 0; i < neighboors.Length; i++)
		{
			if(OccupiedNumbers[neighboors[i]] == 0)
			{
				candid_num_current = neighboors[i];
				candid_pos[1] = candid_num_current;
				break;
			}
		}

		OccupiedNumbers[lastNum] = 1;
		OccupiedNumbers[candid_num_current] = 1; 

		// Each pass extends the word by one cell, so a five-letter word needs three passes after
		// its first two cells.
		for (int h = 1; h < candid_pos.Length - 1; h ++) 
		{
			int newNum = FindNextPosition__Insixteen(lastNum, candid_num_current);

			if(newNum != -1)
			{
				candid_pos[h+1] = newNum;
				OccupiedNumbers[newNum] = 1;
				lastNum = candid_num_current;
				candid_num_current = newNum;
			}
			else
			{
				result = false;
				return result;
			}
		}
		return result;
	}

	/// <summary>
	/// Builds chains the same way on the 5 by 5 grid, with Get_Neighboor_25 and
	/// FindNextPosition__InTwentyfive.
	/// </summary>
	private bool SetPosition_25(int candid_num_current, int[] candid_pos)
	{
		bool result = true;
		
		candid_pos[0] = candid_num_current;
		
		int lastNum = candid_num_current;
		
		int[] neighboors = Get_Neighboor_25(candid_num_current);
		
		// Example: starting at cell 25 on an empty map, the list {19, 20, 24} yields 19, so the
		// word first runs diagonally up and to the left.
		for (int i = 0; i < neighboors.Length; i++)
		{
			if(OccupiedNumbers[neighboors[i]] == 0)
			{
				candid_num_current = neighboors[i];
				candid_pos[1] = candid_num_current;
				break;
			}
		}
		
		OccupiedNumbers[lastNum] = 1;
		OccupiedNumbers[candid_num_current] = 1; 
		
		for (int h = 1; h < candid_pos.Length - 1; h ++) 
		{
			int newNum = FindNextPosition__InTwentyfive(lastNum, candid_num_current);
			
			if(newNum != -1)
			{
				candid_pos[h+1] = newNum;
				OccupiedNumbers[newNum] = 1;
				lastNum = candid_num_current;
				candid_num_current = newNum;
			}
			else
			{
				result = false;
				return result;
			}
		}
		return result;
	}

	// ------------------------------------------------------------------------- Next Numbers
	private int FindNextPosition__InNine(int lastNum, int CurrentNum)
	{
		// Chooses the next cell of a word from its two latest cells. It first looks for a free
		// cell touching both lastNum and CurrentNum, then for any free neighbour of CurrentNum,
		// and returns -1 if neither exists. The shared-neighbour search walks lastNum's list in
		// its own order, so that list decides ties. Example: lastNum 5 and CurrentNum 1 share 2
		// and 4; with both free, 2 comes first in 5's list and is returned.
		int[] currentNeighboor = Get_Neighboor_9(CurrentNum);
		int[] lastNeighboor = Get_Neighboor_9(lastNum);
		int result = -1;

		#region Search1				// Search for a free common neighboor
		// Search1: a cell must appear in both lists and be free, and the first such cell found
		// ends the method.
		for (int i = 0; i < lastNeighboor.Length; i++) 
		{
			for (int j = 0; j < currentNeighboor.Length; j++) 
			{
				if(lastNeighboor[i] == currentNeighboor[j])
				{
					if(OccupiedNumbers[lastNeighboor[i]] == 0)
					{
						result = lastNeighboor[i];
						return result;
					}
				}
			}
		}
		#endregion

		#region Search2			// Search for any free neighboor
		// Search2 runs only when no shared cell is free. It accepts any free cell touching
		// CurrentNum, so the word can turn away from lastNum.
		for (int i = 0; i < currentNeighboor.Length; i++)
		{
			if(OccupiedNumbers[ currentNeighboor[i] ] == 0)
			{
				result = ( currentNeighboor[i] );
				return result;
			}
		}
		#endregion 
		// -1 tells SetPosition_9 that the word cannot continue from here.
		return result;
	}

	private int FindNextPosition__Insixteen(int lastNum, int CurrentNum)
	{
		// Runs the same two-stage search on the 4 by 4 tables. Example: lastNum 6 and CurrentNum 7
		// share 2, 3, 10 and 11, and scanning 6's list {1, 2, 3, 5, 7, 9, 10, 11} finds 2 first if
		// it is free.
		int[] currentNeighboor = Get_Neighboor_16(CurrentNum);
		int[] lastNeighboor = Get_Neighboor_16(lastNum);
		int result = -1;
		
		#region Search1				// Search for a free common neighboor
		for (int i = 0; i < lastNeighboor.Length; i++) 
		{
			for (int j = 0; j < currentNeighboor.Length; j++) 
			{
				if(lastNeighboor[i] == currentNeighboor[j])
				{
					if(OccupiedNumbers[lastNeighboor[i]] == 0)
					{
						result = lastNeighboor[i];
						return result;
					}
				}
			}
		}
	#endregion

		#region Search2			// Search for any free neighboor
	// Fallback: the first free neighbour of CurrentNum in table order.
	for (int i = 0; i < currentNeighboor.Length; i++)
		{
			if(OccupiedNumbers[ currentNeighboor[i] ] == 0)
			{
				result = ( currentNeighboor[i] );
				return result;
			}
		}
		#endregion 
			return result;
	}

	private int FindNextPosition__InTwentyfive(int lastNum, int CurrentNum)
	{
		// Runs the same two-stage search on the 5 by 5 tables.
		int[] currentNeighboor = Get_Neighboor_25(CurrentNum);
		int[] lastNeighboor = Get_Neighboor_25(lastNum);
		int result = -1;
		
		#region Search1				// Search for a free common neighboor
		// Example: lastNum 1 and CurrentNum 7 share 2 and 6; 1's list {2, 6, 7} is scanned first,
		// so 2 is preferred if it is free.
		for (int i = 0; i < lastNeighboor.Length; i++) 
		{
			for (int j = 0; j < currentNeighboor.Length; j++) 
			{
				if(lastNeighboor[i] == currentNeighboor[j])
				{
					if(OccupiedNumbers[lastNeighboor[i]] == 0)
					{
						result = lastNeighboor[i];
						return result;
					}
				}
			}
		}
		#endregion
		
		#region Search2			// Search for any free neighboor
		for (int i = 0; i < currentNeighboor.Length; i++)
		{
			if(OccupiedNumbers[ currentNeighboor[i] ] == 0)
			{
				result = ( currentNeighboor[i] );
				return result;
			}
		}
		#endregion 
		// -1 when CurrentNum has no free neighbour at all.
		return result;
	}

	// ------------------------------------------------------------------------- Words Manage
	private int[] Get_Neighboor_9(int index)
	{
		// Returns the stored table for a cell number from 1 to 9. The array is the field itself,
		// not a copy, so callers may read it but must not write into it. Any other index,
		// including 0, gives an empty array, and loops over that array do nothing.
		int[] result = new int[0];
		switch (index) 
		{
			case 1: result = W_9_Neighboor_1; break;
			case 2: result = W_9_Neighboor_2; break;
			case 3: result = W_9_Neighboor_3; break;
			case 4: result = W_9_Neighboor_4; break;
			case 5: result = W_9_Neighboor_5; break;
			case 6: result = W_9_Neighboor_6; break;
			case 7: result = W_9_Neighboor_7; break;
			case 8: result = W_9_Neighboor_8; break;
			case 9: result = W_9_Neighboor_9; break;
		}
		return result;
	}

	private int[] Get_Neighboor_16(int index)
	{
		// Looks up cells 1 to 16 under the same rules: shared table arrays, and an empty array for
		// any other index.
		int[] result = new int[0];
		switch (index) 
		{
			case 1: result = W_16_Neighboor_1; break;
			case 2: result = W_16_Neighboor_2; break;
			case 3: result = W_16_Neighboor_3; break;
			case 4: result = W_16_Neighboor_4; break;
			case 5: result = W_16_Neighboor_5; break;
			case 6: result = W_16_Neighboor_6; break;
			case 7: result = W_16_Neighboor_7; break;
			case 8: result = W_16_Neighboor_8; break;
			case 9: result = W_16_Neighboor_9; break;
			case 10: result = W_16_Neighboor_10; break;
			case 11: result = W_16_Neighboor_11; break;
			case 12: result = W_16_Neighboor_12; break;
			case 13: result = W_16_Neighboor_13; break;
			case 14: result = W_16_Neighboor_14; break;
			case 15: result = W_16_Neighboor_15; break;
			case 16: result = W_16_Neighboor_16; break;
		}
		return result;
	}

	private int[] Get_Neighboor_25(int index)
	{
		// Looks up cells 1 to 25. An index such as 0, which MakeCandidatePlaceNum returns when the
		// map is full, gets the empty array.
		int[] result = new int[0];
		switch (index) 
		{
			case 1: result = W_25_Neighboor_1; break;
			case 2: result = W_25_Neighboor_2; break;
			case 3: result = W_25_Neighboor_3; break;
			case 4: result = W_25_Neighboor_4; break;
			case 5: result = W_25_Neighboor_5; break;
			case 6: result = W_25_Neighboor_6; break;
			case 7: result = W_25_Neighboor_7; break;
			case 8: result = W_25_Neighboor_8; break;
			case 9: result = W_25_Neighboor_9; break;
			case 10: result = W_25_Neighboor_10; break;
			case 11: result = W_25_Neighboor_11; break;
			case 12: result = W_25_Neighboor_12; break;
			case 13: result = W_25_Neighboor_13; break;
			case 14: result = W_25_Neighboor_14; break;
			case 15: result = W_25_Neighboor_15; break;
			case 16: result = W_25_Neighboor_16; break;
			case 17: result = W_25_Neighboor_17; break;
			case 18: result = W_25_Neighboor_18; break;
			case 19: result = W_25_Neighboor_19; break;
			case 20: result = W_25_Neighboor_20; break;
			case 21: result = W_25_Neighboor_21; break;
			case 22: result = W_25_Neighboor_22; break;
			case 23: result = W_25_Neighboor_23; break;
			case 24: result = W_25_Neighboor_24; break;
			case 25: result = W_25_Neighboor_25; break;
		}
		return result;
	}

	private int[] Get_WordPos_Array(int index)
	{
		// Maps a zero-based word index to its position field, from 0 giving WordPos_1 to 5 giving
		// WordPos_6. Any other index returns an empty array, so Put_Words places no letters for a
		// seventh word.
		int[] result = new int[0];
		switch (index) 
		{
			case 0: result = WordPos_1; break;
			case 1: result = WordPos_2; break;
			case 2: result = WordPos_3; break;
			case 3: result = WordPos_4; break;
			case 4: result = WordPos_5; break;
			case 5: result = WordPos_6; break;
		}
		return result;
	}

	// ------------------------------------------------------------------------- Random Position Generation
	private int MakeCandidatePlaceNum(int[] occupiednumbers)
	{
		// Returns the lowest-numbered free cell, scanning from 1 because index 0 is not a cell, or
		// 0 when every cell is taken. Example: with cells 1, 2 and 5 marked on the 3 by 3 map, it
		// returns 3.
		for (int i = 1; i < occupiednumbers.Length; i++) 
		{
			if(occupiednumbers[i] == 0)
			{
				return i;
			}
		}
		return 0;
	}
	
	


	private void PutLetters(string InputLetter, Vector3 LetterPosition, float ScaleRate)
	{
		// Spawns one letter object. The character selects a prefab path under
		// Prefabs/Alphabet/Season_1; the prefab is instantiated at LetterPosition with its own
		// rotation, and the copy is scaled to ScaleRate in x and y while z stays 1. Matching is
		// exact string equality, so a character with no case, or a look-alike with a different
		// code point, falls through and places nothing. The new objects are not kept in any field.
		switch(InputLetter)
		{
		case "آ":
			// Resources.Load runs twice, once for the object to copy and once to read its
			// rotation. Each path must name a GameObject prefab inside a Resources folder, because
			// the as cast yields null for anything else.
			GameObject LetterObj_A = Instantiate(Resources.Load("Prefabs/Alphabet/Season_1/A"), LetterPosition, (Resources.Load("Prefabs/Alphabet/Season_1/A") as GameObject).transform.rotation) as GameObject;
			// Only localScale changes after creation: position comes from the Instantiate call, so
			// a letter's spacing depends on the base position table and its size on ScaleRate.
			LetterObj_A.transform.localScale = new Vector3(ScaleRate, ScaleRate, 1f);
			break;

		case "ا":
			GameObject LetterObj_a = Instantiate(Resources.Load("Prefabs/Alphabet/Season_1/a 1"), LetterPosition, (Resources.Load("Prefabs/Alphabet/Season_1/a 1") as GameObject).transform.rotation) as GameObject;
			LetterObj_a.transform.localScale = new Vector3(ScaleRate, ScaleRate, 1f);
			break;
		
		case "ب":
			GameObject LetterObj_b = Instantiate(Resources.Load("Prefabs/Alphabet/Season_1/b"), LetterPosition, (Resources.Load("Prefabs/Alphabet/Season_1/b") as GameObject).transform.rotation) as GameObject;
			LetterObj_b.transform.localScale = new Vector3(ScaleRate, ScaleRate, 1f);
			break;
		
		case "پ":
			GameObject LetterObj_p = Instantiate(Resources.Load("Prefabs/Alphabet/Season_1/p"), LetterPosition, (Resources.Load("Prefabs/Alphabet/Season_1/p") as GameObject).transform.rotation) as GameObject;
			LetterObj_p.transform.localScale = new Vector3(ScaleRate, ScaleRate, 1f);
			break;
		
		case "ت":
			GameObject LetterObj_t = Instantiate(Resources.Load("Prefabs/Alphabet/Season_1/t"), LetterPosition, (Resources.Load("Prefabs/Alphabet/Season_1/t") as GameObject).transform.rotation) as GameObject;
			LetterObj_t.transform.localScale = new Vector3(ScaleRate, ScaleRate, 1f);
			break;
		
		case "ث":
			// Each case names its own prefab path, so a new letter needs both its own case here
			// and a prefab at the matching path.
			GameObject LetterObj_s = Instantiate(Resources.Load("Prefabs/Alphabet/Season_1/c 3point"), LetterPosition, (Resources.Load("Prefabs/Alphabet/Season_1/c 3point") as GameObject).transform.rotation) as GameObject;
			LetterObj_s.transform.localScale = new Vector3(ScaleRate, ScaleRate, 1f);
			break;
		
		case "ج":
			GameObject LetterObj_j = Instantiate(Resources.Load("Prefabs/Alphabet/Season_1/j"), LetterPosition, (Resources.Load("Prefabs/Alphabet/Season_1/j") as GameObject).transform.rotation) as GameObject;
			LetterObj_j.transform.localScale = new Vector3(ScaleRate, ScaleRate, 1f);
			break;
		
		case "ح":
			GameObject LetterObj_g = Instantiate(Resources.Load("Prefabs/Alphabet/Season_1/h"), LetterPosition, (Resources.Load("Prefabs/Alphabet/Season_1/h") as GameObject).transform.rotation) as GameObject;
			LetterObj_g.transform.localScale = new Vector3(ScaleRate, ScaleRate, 1f);
			break;
		
		case "خ":
			GameObject LetterObj_x = Instantiate(Resources.Load("Prefabs/Alphabet/Season_1/kh"), LetterPosition, (Resources.Load("Prefabs/Alphabet/Season_1/kh") as GameObject).transform.rotation) as GameObject;
			LetterObj_x.transform.localScale = new Vector3(ScaleRate, ScaleRate, 1f);
			break;
		
		case "چ":
			GameObject LetterObj_c = Instantiate(Resources.Load("Prefabs/Alphabet/Season_1/ch"), LetterPosition, (Resources.Load("Prefabs/Alphabet/Season_1/ch") as GameObject).transform.rotation) as GameObject;
			LetterObj_c.transform.localScale = new Vector3(ScaleRate, ScaleRate, 1f);
			break;
		
		case "د":
			GameObject LetterObj_d1 = Instantiate(Resources.Load("Prefabs/Alphabet/Season_1/d"), LetterPosition, (Resources.Load("Prefabs/Alphabet/Season_1/d") as GameObject).transform.rotation) as GameObject;
			LetterObj_d1.transform.localScale = new Vector3(ScaleRate, ScaleRate, 1f);
			break;
		
		case "ذ":
			GameObject LetterObj_d2 = Instantiate(Resources.Load("Prefabs/Alphabet/Season_1/zal"), LetterPosition, (Resources.Load("Prefabs/Alphabet/Season_1/zal") as GameObject).transform.rotation) as GameObject;
			LetterObj_d2.transform.localScale = new Vector3(ScaleRate, ScaleRate, 1f);
			break;
		
		case "س":
			GameObject LetterObj_sin = Instantiate(Resources.Load("Prefabs/Alphabet/Season_1/sin"), LetterPosition, (Resources.Load("Prefabs/Alphabet/Season_1/sin") as GameObject).transform.rotation) as GameObject;
			LetterObj_sin.transform.localScale = new Vector3(ScaleRate, ScaleRate, 1f);
			break;
		
		case "ش":
			GameObject LetterObj_shin = Instantiate(Resources.Load("Prefabs/Alphabet/Season_1/sh"), LetterPosition, (Resources.Load("Prefabs/Alphabet/Season_1/sh") as GameObject).transform.rotation) as GameObject;
			LetterObj_shin.transform.localScale = new Vector3(ScaleRate, ScaleRate, 1f);
			break;
		
		case "ع":
			GameObject LetterObj_a1 = Instantiate(Resources.Load("Prefabs/Alphabet/Season_1/ein"), LetterPosition, (Resources.Load("Prefabs/Alphabet/Season_1/ein") as GameObject).transform.rotation) as GameObject;
			LetterObj_a1.transform.localScale = new Vector3(ScaleRate, ScaleRate, 1f);
			break;
		
		case "غ":
			GameObject LetterObj_a2 = Instantiate(Resources.Load("Prefabs/Alphabet/Season_1/ghein"), LetterPosition, (Resources.Load("Prefabs/Alphabet/Season_1/ghein") as GameObject).transform.rotation) as GameObject;
			LetterObj_a2.transform.localScale = new Vector3(ScaleRate, ScaleRate, 1f);
			break;
		
		case "ف":
			GameObject LetterObj_f = Instantiate(Resources.Load("Prefabs/Alphabet/Season_1/f"), LetterPosition, (Resources.Load("Prefabs/Alphabet/Season_1/f") as GameObject).transform.rotation) as GameObject;
			LetterObj_f.transform.localScale = new Vector3(ScaleRate, ScaleRate, 1f);
			break;
		
		case "ص":
			GameObject LetterObj_s1 = Instantiate(Resources.Load("Prefabs/Alphabet/Season_1/sad"), LetterPosition, (Resources.Load("Prefabs/Alphabet/Season_1/sad") as GameObject).transform.rotation) as GameObject;
			LetterObj_s1.transform.localScale = new Vector3(ScaleRate, ScaleRate, 1f);
			break;
		
		case "ض":
			GameObject LetterObj_s2 = Instantiate(Resources.Load("Prefabs/Alphabet/Season_1/zad"), LetterPosition, (Resources.Load("Prefabs/Alphabet/Season_1/zad") as GameObject).transform.rotation) as GameObject;
			LetterObj_s2.transform.localScale = new Vector3(ScaleRate, ScaleRate, 1f);
			break;
		
		case "ک":
			GameObject LetterObj_k = Instantiate(Resources.Load("Prefabs/Alphabet/Season_1/kaf"), LetterPosition, (Resources.Load("Prefabs/Alphabet/Season_1/kaf") as GameObject).transform.rotation) as GameObject;
			LetterObj_k.transform.localScale = new Vector3(ScaleRate, ScaleRate, 1f);
			break;
		
		case "گ":
			GameObject LetterObj_g1 = Instantiate(Resources.Load("Prefabs/Alphabet/Season_1/gaf"), LetterPosition, (Resources.Load("Prefabs/Alphabet/Season_1/gaf") as GameObject).transform.rotation) as GameObject;
			LetterObj_g1.transform.localScale = new Vector3(ScaleRate, ScaleRate, 1f);
			break;
		
		case "ه":
			GameObject LetterObj_h = Instantiate(Resources.Load("Prefabs/Alphabet/Season_1/ha"), LetterPosition, (Resources.Load("Prefabs/Alphabet/Season_1/ha") as GameObject).transform.rotation) as GameObject;
			LetterObj_h.transform.localScale = new Vector3(ScaleRate, ScaleRate, 1f);
			break;
		
		case "ی":
			GameObject LetterObj_ye = Instantiate(Resources.Load("Prefabs/Alphabet/Season_1/ya"), LetterPosition, (Resources.Load("Prefabs/Alphabet/Season_1/ya") as GameObject).transform.rotation) as GameObject;
			LetterObj_ye.transform.localScale = new Vector3(ScaleRate, ScaleRate, 1f);
			break;
		
		case "م":
			GameObject LetterObj_m = Instantiate(Resources.Load("Prefabs/Alphabet/Season_1/m"), LetterPosition, (Resources.Load("Prefabs/Alphabet/Season_1/m") as GameObject).transform.rotation) as GameObject;
			LetterObj_m.transform.localScale = new Vector3(ScaleRate, ScaleRate, 1f);
			break;
		
		case "ن":
			GameObject LetterObj_n = Instantiate(Resources.Load("Prefabs/Alphabet/Season_1/n"), LetterPosition, (Resources.Load("Prefabs/Alphabet/Season_1/n") as GameObject).transform.rotation) as GameObject;
			LetterObj_n.transform.localScale = new Vector3(ScaleRate, ScaleRate, 1f);
			break;
		
		case "و":
			GameObject LetterObj_v = Instantiate(Resources.Load("Prefabs/Alphabet/Season_1/vav"), LetterPosition, (Resources.Load("Prefabs/Alphabet/Season_1/vav") as GameObject).transform.rotation) as GameObject;
			LetterObj_v.transform.localScale = new Vector3(ScaleRate, ScaleRate, 1f);
			break;
		
		case "ل":
			GameObject LetterObj_l = Instantiate(Resources.Load("Prefabs/Alphabet/Season_1/lam"), LetterPosition, (Resources.Load("Prefabs/Alphabet/Season_1/lam") as GameObject).transform.rotation) as GameObject;
			LetterObj_l.transform.localScale = new Vector3(ScaleRate, ScaleRate, 1f);
			break;
		
		case "ز":
			GameObject LetterObj_z = Instantiate(Resources.Load("Prefabs/Alphabet/Season_1/z r"), LetterPosition, (Resources.Load("Prefabs/Alphabet/Season_1/z r") as GameObject).transform.rotation) as GameObject;
			LetterObj_z.transform.localScale = new Vector3(ScaleRate, ScaleRate, 1f);
			break;
		
		case "ژ":
			GameObject LetterObj_zh = Instantiate(Resources.Load("Prefabs/Alphabet/Season_1/zh"), LetterPosition, (Resources.Load("Prefabs/Alphabet/Season_1/zh") as GameObject).transform.rotation) as GameObject;
			LetterObj_zh.transform.localScale = new Vector3(ScaleRate, ScaleRate, 1f);
			break;
		
		case "ط":
			GameObject LetterObj_t1 = Instantiate(Resources.Load("Prefabs/Alphabet/Season_1/ta"), LetterPosition, (Resources.Load("Prefabs/Alphabet/Season_1/ta") as GameObject).transform.rotation) as GameObject;
			LetterObj_t1.transform.localScale = new Vector3(ScaleRate, ScaleRate, 1f);
			break;
		
		case "ظ":
			GameObject LetterObj_t2 = Instantiate(Resources.Load("Prefabs/Alphabet/Season_1/za"), LetterPosition, (Resources.Load("Prefabs/Alphabet/Season_1/za") as GameObject).transform.rotation) as GameObject;
			LetterObj_t2.transform.localScale = new Vector3(ScaleRate, ScaleRate, 1f);
			break;
		
		case "ر":
			// Every case repeats the same load, instantiate and scale steps, so any change to how
			// letters are spawned, such as parenting or tagging them, has to be made in each case.
			GameObject LetterObj_r = Instantiate(Resources.Load("Prefabs/Alphabet/Season_1/r"), LetterPosition, (Resources.Load("Prefabs/Alphabet/Season_1/r") as GameObject).transform.rotation) as GameObject;
			LetterObj_r.transform.localScale = new Vector3(ScaleRate, ScaleRate, 1f);
			break;
		
		case "ق":
			GameObject LetterObj_ghaf = Instantiate(Resources.Load("Prefabs/Alphabet/Season_1/ghaf"), LetterPosition, (Resources.Load("Prefabs/Alphabet/Season_1/ghaf") as GameObject).transform.rotation) as GameObject;
			LetterObj_ghaf.transform.localScale = new Vector3(ScaleRate, ScaleRate, 1f);
			break;
		
		}
	}

}
