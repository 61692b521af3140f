/*
 * Keeps one persistent object that loads six word tables from Resources XML and serves them to
 * other code. Start loads every table once. The Get methods then look up a row by ID in one table,
 * and the GetRandom methods assemble distinct words whose letter counts add up to a requested
 * total. The GetRandom methods and IsNotDupplicated share TempStringResult: each call replaces it
 * with a fresh six-slot array, fills it and returns that array, so a later call overwrites the
 * public field but leaves arrays returned earlier untouched.
 */
using UnityEngine;
using System.Xml.Serialization;
using UnityEngine.UI;
using System;

public class WordList : MonoBehaviour {

	/// <summary>
	/// Holds the rows of DataBase/final, which GetNode searches and GetRandomNotes samples; it
	/// stays null until Start loads it, so every lookup needs Start to have run first.
	/// </summary>
	Monster[] AllWordList;
	/// <summary>
	/// Each of these tables backs one Get method and one GetRandom method of the matching category.
	/// </summary>
	Monster[] AllAnimalWords;
	Monster[] AllCitiesWords;
	Monster[] AllFoodsWords;
	Monster[] AllAllInOneWords;
	Monster[] AllObjectsWords;
	/// <summary>
	/// Working result of the current GetRandom call; IsNotDupplicated reads all six slots of it
	/// during that call.
	/// </summary>
	public string[] TempStringResult;
	
	void Start(){
		
        // An object already named WordList means a copy survives from an earlier scene, so this
        // one is destroyed. This object must not already carry that name here, since Find could
        // then return it and it would destroy itself.
        if (GameObject.Find("WordList") == null){

			gameObject.name="WordList";
			// Keeps the loaded tables alive across scene loads, and the name set above makes later
			// copies take the else branch.
			DontDestroyOnLoad(gameObject);
			// Each Load reads a Resources text asset; a missing one throws out of Start, so the
			// tables after it and the sleep setting are skipped.
			AllWordList = MonsterContainer.Load("DataBase/final").Monsters;
			
			AllAnimalWords = MonsterContainer.Load("DataBase/Animals").Monsters;
			AllCitiesWords = MonsterContainer.Load("DataBase/Cities").Monsters;
			AllFoodsWords = MonsterContainer.Load("DataBase/Foods").Monsters;
			AllAllInOneWords = MonsterContainer.Load("DataBase/AllInOne").Monsters;
			AllObjectsWords = MonsterContainer.Load("DataBase/Objects").Monsters;

            // Stops the device screen from dimming or sleeping while this setting stays in place.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
		}
		
		else{
			Destroy (gameObject);
		}
		
	}
	
	
	/// <summary>
	/// Builds a jar:file URL to the assets folder inside the package that Application.dataPath
	/// points to on Android.
	/// </summary>
	string GetPath()
	{
		
		string path = "jar:file://" + Application.dataPath + "!/assets/";
		return path;
		
	}
	
	/// <summary>
	/// Performs a linear search for the first DataBase/final row whose ID equals LName. With no
	/// match, it returns a new Monster with ID 0 and null word fields rather than null, so callers
	/// can read fields directly but must handle null words.
	/// </summary>
	public Monster GetNode (int LName){
		
		Monster temp=new Monster(); 
		for (int i=0;i<AllWordList.Length;i++){
			if (AllWordList[i].ID == LName){
				temp=AllWordList[i];
				break;
			}				
			
		}
		return temp;
	}
	/// <summary>
	/// Performs the same search as GetNode over the Animals table, with the same empty-Monster
	/// result when nothing matches.
	/// </summary>
	public Monster GetAnimals (int LName){
		
		Monster temp=new Monster(); 
		for (int i=0;i<AllAnimalWords.Length;i++){
			if (AllAnimalWords[i].ID == LName){
				temp=AllAnimalWords[i];
				break;
			}				
			
		}
		return temp;
	}
	
	/// <summary>
	/// Performs the same search as GetNode over the Objects table.
	/// </summary>
	public Monster GetObjects (int LName){
		
		Monster temp=new Monster(); 
		for (int i=0;i<AllObjectsWords.Length;i++){
			if (AllObjectsWords[i].ID == LName){
				temp=AllObjectsWords[i];
				break;
			}				
			
		}
		return temp;
	}
	
	/// <summary>
	/// Performs the same search as GetNode over the Cities table.
	/// </summary>
	public Monster GetCities (int LName){
		
		Monster temp=new Monster(); 
		for (int i=0;i<AllCitiesWords.Length;i++){
			if (AllCitiesWords[i].ID == LName){
				temp=AllCitiesWords[i];
				break;
			}				
			
		}
		return temp;
	}
	
	
	/// <summary>
	/// Performs the same search as GetNode over the Foods table.
	/// </summary>
	public Monster GetFoods (int LName){
		
		Monster temp=new Monster(); 
		for (int i=0;i<AllFoodsWords.Length;i++){
			if (AllFoodsWords[i].ID == LName){
				temp=AllFoodsWords[i];
				break;
			}				
			
		}
		return temp;
	}
		
	
	/// <summary>
	/// Performs the same search as GetNode over the AllInOne table.
	/// </summary>
	public Monster GetAllInOne (int LName){
		
		Monster temp=new Monster(); 
		for (int i=0;i<AllAllInOneWords.Length;i++){
			if (AllAllInOneWords[i].ID == LName){
				temp=AllAllInOneWords[i];
				break;
			}				
			
		}
		return temp;
	}
	
	
	/// <summary>
	/// Collects distinct AllInOne words until their lengths sum to exactly dimention, and returns
	/// them in pick order in a six-slot array whose unused slots stay null. A dimention of zero or
	/// less skips the loop and returns six nulls. The while loop has no other exit, so it ends only
	/// once accepted words reach the total exactly.
	/// </summary>
	public string[] GetRandomAllInOne(int dimention){
		
		
		int TotalLeter=0;
		int index=0;
		int Kind;
		int Wich;
		// Because the array is fresh on each call, duplicates are checked only against words
		// picked during this call.
		TempStringResult = new string[6];
		
		while (TotalLeter < dimention){
			
			// The int overload of Random.Range excludes the maximum, so Kind is 1 to 4, and Word5
			// and Word6 are never drawn.
			Kind = UnityEngine.Random.Range(1,5);
			// The start row is 1 to 998, so row 0 is never a start. A start at or past the table
			// length skips the scan, and the while loop simply draws again.
			Wich=UnityEngine.Random.Range(1,999);
			switch (Kind){
			case 1:
				// Scans forward from Wich to the first row whose Word1 is non-empty, fits and is
				// not yet picked; a draw takes at most one word.
				for (int i=Wich ; i<AllAllInOneWords.Length;i++){
					if (AllAllInOneWords[i].Word1 != null && AllAllInOneWords[i].Word1 != string.Empty){
						// A word fits if it completes the total exactly or leaves at least three
						// letters to fill. Example with dimention 10: from 0, a 10- or 7-letter
						// word fits, but an 8- or 9-letter one does not; after a 7, only a
						// 3-letter word fits. Both tests keep the total at or below dimention.
						if (AllAllInOneWords[i].Word1.Length + TotalLeter == dimention || AllAllInOneWords[i].Word1.Length + TotalLeter < dimention - 2){
							if (IsNotDupplicated(AllAllInOneWords[i].Word1)){
								// index is both the count of accepted words and the next free
								// slot; the array has six slots, so at most six words can be
								// stored.
								TempStringResult[index]=AllAllInOneWords[i].Word1;
								TotalLeter = TotalLeter + AllAllInOneWords[i].Word1.Length;
								index++;
								// This break leaves only the for loop; the switch break after it
								// returns control to the while loop for the next draw.
								break;
							}
						}
					}
					
					
				}
				
				break;
			// Cases 2 to 4 repeat case 1 on the Word2, Word3 and Word4 columns.
			case 2:
				for (int i=Wich ; i<AllAllInOneWords.Length;i++){
					if (AllAllInOneWords[i].Word2 != null && AllAllInOneWords[i].Word2 != string.Empty){
						if (AllAllInOneWords[i].Word2.Length + TotalLeter == dimention || AllAllInOneWords[i].Word2.Length + TotalLeter < dimention - 2 ){
							if (IsNotDupplicated(AllAllInOneWords[i].Word2)){
								TempStringResult[index]=AllAllInOneWords[i].Word2;
								TotalLeter = TotalLeter + AllAllInOneWords[i].Word2.Length;
								index++;
								break;
							}
						}
					}
					
					
				}
				break;
			case 3:
				for (int i=Wich ; i<AllAllInOneWords.Length;i++){
					if (AllAllInOneWords[i].Word3 != null && AllAllInOneWords[i].Word3 != string.Empty){
						if (AllAllInOneWords[i].Word3.Length + TotalLeter == dimention || AllAllInOneWords[i].Word3.Length + TotalLeter < dimention - 2 ){
							if (IsNotDupplicated(AllAllInOneWords[i].Word3)){
								TempStringResult[index]=AllAllInOneWords[i].Word3;
								TotalLeter = TotalLeter + AllAllInOneWords[i].Word3.Length;
								index++;
								break;
							}
						}
					}
					
					
				}
				break;
			case 4:
				for (int i=Wich ; i<AllAllInOneWords.Length;i++){
					if (AllAllInOneWords[i].Word4 != null && AllAllInOneWords[i].Word4 != string.Empty){
						if (AllAllInOneWords[i].Word4.Length + TotalLeter == dimention || AllAllInOneWords[i].Word4.Length + TotalLeter < dimention - 2 ){
							if (IsNotDupplicated(AllAllInOneWords[i].Word4)){
								TempStringResult[index]=AllAllInOneWords[i].Word4;
								TotalLeter = TotalLeter + AllAllInOneWords[i].Word4.Length;
								index++;
								break;
							}
						}
					}
					
					
				}
				break;

				
			}
			
		}


		// Returns the same array now held in TempStringResult.
		return TempStringResult;
	}
	
	/// <summary>
	/// Uses the same selection as GetRandomAllInOne over the Animals table, but start rows are
	/// drawn from 1 to 298, so later rows are reached only by scanning forward from an earlier
	/// start.
	/// </summary>
	public string[] GetRandomAnimal(int dimention){
		

		int TotalLeter=0;
		int index=0;
		int Kind;
		int Wich;
		TempStringResult = new string[6];
		
		while (TotalLeter < dimention){
			
			Kind = UnityEngine.Random.Range(1,5);
			// Gives a start row of 1 to 298; if the table is shorter than the start, this draw
			// adds nothing.
			Wich=UnityEngine.Random.Range(1,299);
			switch (Kind){
			case 1:
				for (int i=Wich ; i<AllAnimalWords.Length;i++){
					if (AllAnimalWords[i].Word1 != null && AllAnimalWords[i].Word1 != string.Empty){
						if (AllAnimalWords[i].Word1.Length + TotalLeter == dimention || AllAnimalWords[i].Word1.Length + TotalLeter < dimention - 2){
							if (IsNotDupplicated(AllAnimalWords[i].Word1)){
								TempStringResult[index]=AllAnimalWords[i].Word1;
								TotalLeter = TotalLeter + AllAnimalWords[i].Word1.Length;
								index++;
								break;
							}
						}
					}
					
					
				}
				
				break;
			case 2:
				for (int i=Wich ; i<AllAnimalWords.Length;i++){
					if (AllAnimalWords[i].Word2 != null && AllAnimalWords[i].Word2 != string.Empty){
						if (AllAnimalWords[i].Word2.Length + TotalLeter == dimention || AllAnimalWords[i].Word2.Length + TotalLeter < dimention - 2 ){
							if (IsNotDupplicated(AllAnimalWords[i].Word2)){
								TempStringResult[index]=AllAnimalWords[i].Word2;
								TotalLeter = TotalLeter + AllAnimalWords[i].Word2.Length;
								index++;
								break;
							}
						}
					}
					
					
				}
				break;
			case 3:
				for (int i=Wich ; i<AllAnimalWords.Length;i++){
					if (AllAnimalWords[i].Word3 != null && AllAnimalWords[i].Word3 != string.Empty){
						if (AllAnimalWords[i].Word3.Length + TotalLeter == dimention || AllAnimalWords[i].Word3.Length + TotalLeter < dimention - 2 ){
							if (IsNotDupplicated(AllAnimalWords[i].Word3)){
								TempStringResult[index]=AllAnimalWords[i].Word3;
								TotalLeter = TotalLeter + AllAnimalWords[i].Word3.Length;
								index++;
								break;
							}
						}
					}
					
					
				}
				break;
			case 4:
				for (int i=Wich ; i<AllAnimalWords.Length;i++){
					if (AllAnimalWords[i].Word4 != null && AllAnimalWords[i].Word4 != string.Empty){
						if (AllAnimalWords[i].Word4.Length + TotalLeter == dimention || AllAnimalWords[i].Word4.Length + TotalLeter < dimention - 2 ){
							if (IsNotDupplicated(AllAnimalWords[i].Word4)){
								TempStringResult[index]=AllAnimalWords[i].Word4;
								TotalLeter = TotalLeter + AllAnimalWords[i].Word4.Length;
								index++;
								break;
							}
						}
					}
					
					
				}
				break;

				
			}
			
		}
		return TempStringResult;
	}	
	
	/// <summary>
	/// Uses the same selection as GetRandomAnimal, drawing from the Objects table, with Kind
	/// choosing which of Word1 to Word4 is searched.
	/// </summary>
	public string[] GetRandomObject(int dimention){
		
		int TotalLeter=0;
		int index=0;
		int Kind;
		int Wich;
		TempStringResult = new string[6];
		
		while (TotalLeter < dimention){
			
			Kind = UnityEngine.Random.Range(1,5);
			// Gives a start row of 1 to 298, as in GetRandomAnimal.
			Wich=UnityEngine.Random.Range(1,299);
			switch (Kind){
			case 1:
				for (int i=Wich ; i<AllObjectsWords.Length;i++){
					if (AllObjectsWords[i].Word1 != null && AllObjectsWords[i].Word1 != string.Empty){
						if (AllObjectsWords[i].Word1.Length + TotalLeter == dimention || AllObjectsWords[i].Word1.Length + TotalLeter < dimention - 2){
							if (IsNotDupplicated(AllObjectsWords[i].Word1)){
								TempStringResult[index]=AllObjectsWords[i].Word1;
								TotalLeter = TotalLeter + AllObjectsWords[i].Word1.Length;
								index++;
								break;
							}
						}
					}
					
					
				}
				
				break;
			case 2:
				for (int i=Wich ; i<AllObjectsWords.Length;i++){
					if (AllObjectsWords[i].Word2 != null && AllObjectsWords[i].Word2 != string.Empty){
						if (AllObjectsWords[i].Word2.Length + TotalLeter == dimention || AllObjectsWords[i].Word2.Length + TotalLeter < dimention - 2 ){
							if (IsNotDupplicated(AllObjectsWords[i].Word2)){
								TempStringResult[index]=AllObjectsWords[i].Word2;
								TotalLeter = TotalLeter + AllObjectsWords[i].Word2.Length;
								index++;
								break;
							}
						}
					}
					
					
				}
				break;
			case 3:
				for (int i=Wich ; i<AllObjectsWords.Length;i++){
					if (AllObjectsWords[i].Word3 != null && AllObjectsWords[i].Word3 != string.Empty){
						if (AllObjectsWords[i].Word3.Length + TotalLeter == dimention || AllObjectsWords[i].Word3.Length + TotalLeter < dimention - 2 ){
							if (IsNotDupplicated(AllObjectsWords[i].Word3)){
								TempStringResult[index]=AllObjectsWords[i].Word3;
								TotalLeter = TotalLeter + AllObjectsWords[i].Word3.Length;
								index++;
								break;
							}
						}
					}
					
					
				}
				break;
			case 4:
				for (int i=Wich ; i<AllObjectsWords.Length;i++){
					if (AllObjectsWords[i].Word4 != null && AllObjectsWords[i].Word4 != string.Empty){
						if (AllObjectsWords[i].Word4.Length + TotalLeter == dimention || AllObjectsWords[i].Word4.Length + TotalLeter < dimention - 2 ){
							if (IsNotDupplicated(AllObjectsWords[i].Word4)){
								TempStringResult[index]=AllObjectsWords[i].Word4;
								TotalLeter = TotalLeter + AllObjectsWords[i].Word4.Length;
								index++;
								break;
							}
						}
					}
					
					
				}
				break;

				
			}
			
		}
		return TempStringResult;
	}	
	
	/// <summary>
	/// Uses the same selection as GetRandomAnimal, drawing from the Cities table.
	/// </summary>
	public string[] GetRandomCity(int dimention){
	
		int TotalLeter=0;
		int index=0;
		int Kind;
		int Wich;
		TempStringResult = new string[6];
		
		while (TotalLeter < dimention){
			
			Kind = UnityEngine.Random.Range(1,5);
			Wich=UnityEngine.Random.Range(1,299);
			switch (Kind){
			case 1:
				for (int i=Wich ; i<AllCitiesWords.Length;i++){
					if (AllCitiesWords[i].Word1 != null && AllCitiesWords[i].Word1 != string.Empty){
						if (AllCitiesWords[i].Word1.Length + TotalLeter == dimention || AllCitiesWords[i].Word1.Length + TotalLeter < dimention - 2){
							if (IsNotDupplicated(AllCitiesWords[i].Word1)){
								TempStringResult[index]=AllCitiesWords[i].Word1;
								TotalLeter = TotalLeter + AllCitiesWords[i].Word1.Length;
								index++;
								break;
							}
						}
					}
					
					
				}
				
				break;
			case 2:
				for (int i=Wich ; i<AllCitiesWords.Length;i++){
					if (AllCitiesWords[i].Word2 != null && AllCitiesWords[i].Word2 != string.Empty){
						if (AllCitiesWords[i].Word2.Length + TotalLeter == dimention || AllCitiesWords[i].Word2.Length + TotalLeter < dimention - 2 ){
							if (IsNotDupplicated(AllCitiesWords[i].Word2)){
								TempStringResult[index]=AllCitiesWords[i].Word2;
								TotalLeter = TotalLeter + AllCitiesWords[i].Word2.Length;
								index++;
								break;
							}
						}
					}
					
					
				}
				break;
			case 3:
				for (int i=Wich ; i<AllCitiesWords.Length;i++){
					if (AllCitiesWords[i].Word3 != null && AllCitiesWords[i].Word3 != string.Empty){
						if (AllCitiesWords[i].Word3.Length + TotalLeter == dimention || AllCitiesWords[i].Word3.Length + TotalLeter < dimention - 2 ){
							if (IsNotDupplicated(AllCitiesWords[i].Word3)){
								TempStringResult[index]=AllCitiesWords[i].Word3;
								TotalLeter = TotalLeter + AllCitiesWords[i].Word3.Length;
								index++;
								break;
							}
						}		
					}
					
					
				}
				break;
			case 4:
				for (int i=Wich ; i<AllCitiesWords.Length;i++){
					if (AllCitiesWords[i].Word4 != null && AllCitiesWords[i].Word4 != string.Empty){
						if (AllCitiesWords[i].Word4.Length + TotalLeter == dimention || AllCitiesWords[i].Word4.Length + TotalLeter < dimention - 2 ){
							if (IsNotDupplicated(AllCitiesWords[i].Word4)){
								TempStringResult[index]=AllCitiesWords[i].Word4;
								TotalLeter = TotalLeter + AllCitiesWords[i].Word4.Length;
								index++;
								break;
							}
						}		
					}
					
					
				}
				break;

				
			}
			
		}
		return TempStringResult;
	}	
	
	/// <summary>
	/// Uses the same selection as GetRandomAnimal, drawing from the Foods table.
	/// </summary>
	public string[] GetRandomFoods(int dimention){
		

		int TotalLeter=0;
		int index=0;
		int Kind;
		int Wich;
		TempStringResult = new string[6];
		
		while (TotalLeter < dimention){
			
			Kind = UnityEngine.Random.Range(1,5);
			Wich=UnityEngine.Random.Range(1,299);
			switch (Kind){
			case 1:
				for (int i=Wich ; i<AllFoodsWords.Length;i++){
					if (AllFoodsWords[i].Word1 != null && AllFoodsWords[i].Word1 != string.Empty){
						if (AllFoodsWords[i].Word1.Length + TotalLeter == dimention || AllFoodsWords[i].Word1.Length + TotalLeter < dimention - 2){
							if (IsNotDupplicated(AllFoodsWords[i].Word1)){
								TempStringResult[index]=AllFoodsWords[i].Word1;
								TotalLeter = TotalLeter + AllFoodsWords[i].Word1.Length;
								index++;
								break;
							}
						}
					}
					
					
				}
				
				break;
			case 2:
				for (int i=Wich ; i<AllFoodsWords.Length;i++){
					if (AllFoodsWords[i].Word2 != null && AllFoodsWords[i].Word2 != string.Empty){
						if (AllFoodsWords[i].Word2.Length + TotalLeter == dimention || AllFoodsWords[i].Word2.Length + TotalLeter < dimention - 2 ){
							if (IsNotDupplicated(AllFoodsWords[i].Word2)){
								TempStringResult[index]=AllFoodsWords[i].Word2;
								TotalLeter = TotalLeter + AllFoodsWords[i].Word2.Length;
								index++;
								break;
							}
						}
					}
					
					
				}
				break;
			case 3:
				for (int i=Wich ; i<AllFoodsWords.Length;i++){
					if (AllFoodsWords[i].Word3 != null && AllFoodsWords[i].Word3 != string.Empty){
						if (AllFoodsWords[i].Word3.Length + TotalLeter == dimention || AllFoodsWords[i].Word3.Length + TotalLeter < dimention - 2 ){
							if (IsNotDupplicated(AllFoodsWords[i].Word3)){
								TempStringResult[index]=AllFoodsWords[i].Word3;
								TotalLeter = TotalLeter + AllFoodsWords[i].Word3.Length;
								index++;
								break;
							}
						}	
					}
					
					
				}
				break;
			case 4:
				for (int i=Wich ; i<AllFoodsWords.Length;i++){
					if (AllFoodsWords[i].Word4 != null && AllFoodsWords[i].Word4 != string.Empty){
						if (AllFoodsWords[i].Word4.Length + TotalLeter == dimention || AllFoodsWords[i].Word4.Length + TotalLeter < dimention - 2 ){
							if (IsNotDupplicated(AllFoodsWords[i].Word4)){
								TempStringResult[index]=AllFoodsWords[i].Word4;
								TotalLeter = TotalLeter + AllFoodsWords[i].Word4.Length;
								index++;
								break;
							}
						}	
					}
					
					
				}
				break;

				
			}
			
		}
		return TempStringResult;
	}	
	
	
	/// <summary>
	/// Uses the same selection as GetRandomAnimal, but draws from DataBase/final, the table GetNode
	/// searches, so the returned words can come from any level's row.
	/// </summary>
	public string[] GetRandomNotes(int dimention){
		

		int TotalLeter=0;
		int index=0;
		int Kind;
		int Wich;
		TempStringResult = new string[6];
		
		while (TotalLeter < dimention){
			
			Kind = UnityEngine.Random.Range(1,5);
			// Gives a start row of 1 to 298, as in the other category methods.
			Wich=UnityEngine.Random.Range(1,299);
			switch (Kind){
			case 1:
				for (int i=Wich ; i<AllWordList.Length;i++){
					if (AllWordList[i].Word1 != null && AllWordList[i].Word1 != string.Empty){
						if (AllWordList[i].Word1.Length + TotalLeter == dimention || AllWordList[i].Word1.Length + TotalLeter < dimention - 2){
							if (IsNotDupplicated(AllWordList[i].Word1)){
								TempStringResult[index]=AllWordList[i].Word1;
								TotalLeter = TotalLeter + AllWordList[i].Word1.Length;
								index++;
								break;
							}
						}
					}
					
					
				}
				
				break;
			case 2:
				for (int i=Wich ; i<AllWordList.Length;i++){
					if (AllWordList[i].Word2 != null && AllWordList[i].Word2 != string.Empty){
						if (AllWordList[i].Word2.Length + TotalLeter == dimention || AllWordList[i].Word2.Length + TotalLeter < dimention - 2 ){
							if (IsNotDupplicated(AllWordList[i].Word2)){
								TempStringResult[index]=AllWordList[i].Word2;
								TotalLeter = TotalLeter + AllWordList[i].Word2.Length;
								index++;
								break;
							}
						}
					}
					
					
				}
				break;
			case 3:
				for (int i=Wich ; i<AllWordList.Length;i++){
					if (AllWordList[i].Word3 != null && AllWordList[i].Word3 != string.Empty){
						if (AllWordList[i].Word3.Length + TotalLeter == dimention || AllWordList[i].Word3.Length + TotalLeter < dimention - 2 ){
							if (IsNotDupplicated(AllWordList[i].Word3)){
								TempStringResult[index]=AllWordList[i].Word3;
								TotalLeter = TotalLeter + AllWordList[i].Word3.Length;
								index++;
								break;
							}
						}							
					}
					
					
				}
				break;
			case 4:
				for (int i=Wich ; i<AllWordList.Length;i++){
					if (AllWordList[i].Word4 != null && AllWordList[i].Word4 != string.Empty){
						if (AllWordList[i].Word4.Length + TotalLeter == dimention || AllWordList[i].Word4.Length + TotalLeter < dimention - 2 ){
							if (IsNotDupplicated(AllWordList[i].Word4)){
								TempStringResult[index]=AllWordList[i].Word4;
								TotalLeter = TotalLeter + AllWordList[i].Word4.Length;
								index++;
								break;
							}
						}				

					}
					
					
				}
				break;

				
			}
			
		}
		return TempStringResult;
	}	
	

	/// <summary>
	/// Returns false when inSTR already sits in one of the six slots of TempStringResult. String ==
	/// compares content, and null slots never match, because callers pass only non-empty words.
	/// Each GetRandom method allocates the six slots before any call here.
	/// </summary>
	bool IsNotDupplicated(string inSTR){
		bool retult=true;
		for (int i=0;i<6;i++){
			if (TempStringResult[i] == inSTR){
				retult=false;
				break;
			}
		}
		return retult;
	}
	
	
	
}
