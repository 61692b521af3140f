/*
 * When Start runs, which ExecuteInEditMode also allows in the editor, finds the DataBase/final row
 * whose ID matches the loaded scene name. It then hands that row's non-empty words, poem and point
 * to the scene's LevelManager.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SimpleRead : MonoBehaviour {

	public string[] GotWordsOfDatabase;
	LevelManager levelManager;
	
	public TextAsset MyWords;
    
    private void Start()
    {
		GotWordsOfDatabase = new string[6];
		// Needs an object tagged LevelManager in the scene; without one, this line throws.
		levelManager = GameObject.FindGameObjectWithTag("LevelManager").GetComponent<LevelManager>();
		
		string LevelName= Application.loadedLevelName;
		
		MonsterContainer mcont = MonsterContainer.Load("DataBase/final");
		for (int i=0;i<mcont.Monsters.Length;i++){
			// IDs are compared as text, so a row with ID 12 matches a scene named 12; with no
			// matching row, LevelManager is left unchanged.
			if (mcont.Monsters[i].ID.ToString() == LevelName){
				int Count=0;
				// Empty and missing (null) words are both skipped, so Count is the number of words
				// that SetWords copies.
				if (!string.IsNullOrEmpty(mcont.Monsters[i].Word1)){
					GotWordsOfDatabase[Count]=mcont.Monsters[i].Word1;
					Count++;
				}
				if (!string.IsNullOrEmpty(mcont.Monsters[i].Word2)){
					GotWordsOfDatabase[Count]=mcont.Monsters[i].Word2;
					Count++;
				}
				if (!string.IsNullOrEmpty(mcont.Monsters[i].Word3)){
					GotWordsOfDatabase[Count]=mcont.Monsters[i].Word3;
					Count++;
				}		
				if (!string.IsNullOrEmpty(mcont.Monsters[i].Word4)){
					GotWordsOfDatabase[Count]=mcont.Monsters[i].Word4;
					Count++;
				}	
				if (!string.IsNullOrEmpty(mcont.Monsters[i].Word5)){
					GotWordsOfDatabase[Count]=mcont.Monsters[i].Word5;
					Count++;
				}	
				if (!string.IsNullOrEmpty(mcont.Monsters[i].Word6)){
					GotWordsOfDatabase[Count]=mcont.Monsters[i].Word6;
					Count++;
				}	
				SetWords(mcont.Monsters[i].Poem,mcont.Monsters[i].Point,Count);
				break;
			}			
		}
        
    }
    
	void SetWords(string poem, string point,int count){
		
		// Words fill the slots from 0 without gaps, so the non-null entries are exactly the first
		// count ones. Example: Word1 cat, Word2 empty and Word3 dog give [cat, dog, null, null,
		// null, null] and a count of 2.
		levelManager.Words = new string[count];
		int TempCount =0;
		for (int i=0;i<GotWordsOfDatabase.Length;i++){
			if (GotWordsOfDatabase[i] != null){
				levelManager.Words[TempCount]=GotWordsOfDatabase[i];
				TempCount++;				
			}
		}
		levelManager.poem= poem;
		levelManager.point=point;
		
	}
	
}
