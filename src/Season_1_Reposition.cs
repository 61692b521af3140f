/*
 * Snaps letter objects into a two-by-two grid of fixed slots when the component starts, in edit
 * mode as well as in play mode. Start collects the colliders on the masked layers within 1000
 * units of (0, 1.7), and SortLetter routes each one by its position to the row helper that moves
 * it.
 */
using UnityEngine;
using UnityEngine.UI;
[ExecuteInEditMode]
public class Season_1_Reposition : MonoBehaviour {
    // Use this for initialization
    public Collider2D[] LettersCollider;
    public GameObject[] Letters;
    public LayerMask mask;
    Vector2 MainPosition = new Vector2(0, 1.7f);
    void Start () {
        LettersCollider = Physics2D.OverlapCircleAll(MainPosition,1000, mask);
        SortLetter();
        
	}
    /// <summary>
    /// Rows split at y = 1: from 1 up to 7 is row 1, and below 1 down to -5 is row 2. Objects
    /// exactly at 1 or outside both bands stay put.
    /// </summary>
    void SortLetter()
    {
        foreach (Collider2D LC in LettersCollider)
        {
            if (LC.transform.position.y < 7)
            {
                if (LC.transform.position.y > 1)
                {
                    SortRow_1(LC);
                    continue;
                }
            }
            if (LC.transform.position.y < 1)
            {
                if (LC.transform.position.y > -5)
                {
                    SortRow_2(LC);
                }
            }
                
        }
    }
    /// <summary>
    /// x between -4.9 and 0 moves to the left slot, and x between 0 and 4 to the right one; for
    /// example, (-1, 4) becomes (-2.3, 3.7, -5).
    /// </summary>
    void SortRow_1(Collider2D LC)
    {
        if (LC.transform.position.x > -4.9)
        {
            if (LC.transform.position.x < 0)
            {
                LC.transform.position = new Vector3(-2.3f, 3.7f, -5f);
                return;
            }
        }
        if (LC.transform.position.x > 0)
        {
            if (LC.transform.position.x < 4)
            {
                LC.transform.position = new Vector3(2.5f, 3.7f, -5f);
            }
        }
    }
    /// <summary>
    /// Same x split as SortRow_1, placing into the lower row at y -1.1.
    /// </summary>
    void SortRow_2(Collider2D LC)
    {
        if (LC.transform.position.x > -4.9)
        {
            if (LC.transform.position.x < 0)
            {
                LC.transform.position = new Vector3(-2.3f, -1.1f, -5f);
                return;
            }
        }
        if (LC.transform.position.x > 0)
        {
            if (LC.transform.position.x < 4)
            {
                LC.transform.position = new Vector3(2.5f, -1.1f, -5f);
            }
        }
    }
}
