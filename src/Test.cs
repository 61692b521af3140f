/*
 * Holds a sprite renderer reference, and Check logs the number 3.
 */
using UnityEngine;

public class Test : MonoBehaviour {
	public SpriteRenderer MySpriterenderr;
	public void Check(){
		Debug.Log("" + 3);
	}
}
