/*
 * On start, every 2D collider on the masked layers within a 1000-unit circle is gathered and
 * snapped to one cell of a three-by-three grid: the row comes from its y band, the column from its
 * x band, and z is set to -5. It runs in edit mode as well, so the snapping also happens in the
 * editor.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class Season_2_Reposition : MonoBehaviour
{
    /// <summary>
    /// Centre of the overlap query in Start.
    /// </summary>
    Vector2 MainPosition = new Vector2(0f, 1.7f);

    public Collider2D[] LettersCollider;

    public GameObject[] Letters;

    public LayerMask mask;

    //----------------------------------------------
    void Start()
    {
        // The 1000 radius reaches far past the grid's bands, so colliders outside them are
        // collected too and then left unmoved by SortLetter.
        LettersCollider = Physics2D.OverlapCircleAll(MainPosition, 1000, mask);

        SortLetter();
    }
    //-----------------
    void SortLetter()
    {
        foreach(Collider2D LetterItem in LettersCollider)
        {
            // Top-row band is strictly between 3.3 and 7; for example, y = 5 goes to SortRow_1.
            if(LetterItem.transform.position.y < 7)
            {
                if (LetterItem.transform.position.y > 3.3)
                {
                    SortRow_1(LetterItem);
                    continue;
                }
            }
            // Middle band is strictly between 0.1 and 3, so a y between 3 and 3.3 matches no row.
            if(LetterItem.transform.position.y < 3)
            {
                if (LetterItem.transform.position.y > 0.1)
                {
                    SortRow_2(LetterItem);
                    continue;
                }
            }
            // Bottom band is strictly between -3.3 and 0.1; a y of exactly 0.1 falls in no band
            // and stays in place.
            if (LetterItem.transform.position.y < 0.1)
            {
                if (LetterItem.transform.position.y > -3.3)
                {
                    SortRow_3(LetterItem);
                }
            }
        }
    }
    //----------------
    void SortRow_1(Collider2D LC)
    {
        // Columns are strictly (-4.9, -1.5), (-1.5, 1.7) and (1.7, 5.2), snapping x to -3.3, 0 or
        // 3.3; for example, x = 2.0 lands at (3.3, 4.6, -5).
        if (LC.transform.position.x > -4.9)
        {
            if (LC.transform.position.x < -1.5)
            {
                LC.transform.position = new Vector3(-3.3f, 4.6f, -5f);
                return;
            }
        }
        if (LC.transform.position.x > -1.5)
        {
            if (LC.transform.position.x < 1.7)
            {
                LC.transform.position = new Vector3(0f, 4.6f, -5f);
                return;
            }
        }
        if (LC.transform.position.x > 1.7)
        {
            if (LC.transform.position.x < 5.2)
            {
                LC.transform.position = new Vector3(3.3f, 4.6f, -5f);
            }
        }
    }
    //-------------
    void SortRow_2(Collider2D LC)
    {
        // Same column bands as SortRow_1, with the row fixed at y 1.35.
        if (LC.transform.position.x > -4.9)
        {
            if (LC.transform.position.x < -1.5)
            {
                LC.transform.position = new Vector3(-3.3f, 1.35f, -5f);
                return;
            }
        }
        if (LC.transform.position.x > -1.5)
        {
            if (LC.transform.position.x < 1.7)
            {
                LC.transform.position = new Vector3(0f, 1.35f, -5f);
                return;
            }
        }
        if (LC.transform.position.x > 1.7)
        {
            if (LC.transform.position.x < 5.2)
            {
                LC.transform.position = new Vector3(3.3f, 1.35f, -5f);
            }
        }
    }
    //------------------
    void SortRow_3(Collider2D LC)
    {
        // Same column bands again, with the row fixed at y -1.9.
        if (LC.transform.position.x > -4.9)
        {
            if (LC.transform.position.x < -1.5)
            {
                LC.transform.position = new Vector3(-3.3f, -1.9f, -5f);
                return;
            }
        }
        if (LC.transform.position.x > -1.5)
        {
            if (LC.transform.position.x < 1.7)
            {
                LC.transform.position = new Vector3(0f, -1.9f, -5f);
                return;
            }
        }
        if (LC.transform.position.x > 1.7)
        {
            if (LC.transform.position.x < 5.2)
            {
                LC.transform.position = new Vector3(3.3f, -1.9f, -5f);
            }
        }
    }
}
