/*
 * Snaps letter objects onto a four-by-four grid. Start collects the 2D colliders on the mask
 * layers within a large circle. SortLetter then sorts each collider by y into one of four rows.
 * The matching row method sorts it by x into one of four columns and moves it to that cell's fixed
 * position. Because of ExecuteInEditMode, Start also runs in the editor, so the snapping happens
 * there as well.
 */
using UnityEngine;

[ExecuteInEditMode]
public class season_3_reposition : MonoBehaviour
{
  public Collider2D[] LettersCollider;
  public GameObject[] Letters;
  public LayerMask mask;
  Vector2 MainPosition = new Vector2(0,1.7f);
  
    // Start is called before the first frame update
    void Start()
    {
        // This replaces any array assigned in the Inspector. A radius of 1000 around MainPosition
        // takes in every masked collider within 1000 units.
        LettersCollider = Physics2D.OverlapCircleAll(MainPosition, 1000 , mask);
        SortLetter(); 
    }

   
    private void SortLetter()
    {
        foreach (Collider2D col in LettersCollider)
        {
            // Rows are y bands: 4.3 to 7, 1.8 to 4.3, -0.8 to 1.8 and -3.3 to -0.8. A y exactly on
            // a boundary, or outside -3.3 to 7, matches no branch, and the letter stays where it
            // is.
            if (col.transform.position.y < 7f && col.transform.position.y > 4.3)
            {
                SortRow_1(col);
            }
            else if (col.transform.position.y < 4.3 && col.transform.position.y > 1.8)
            {
                SortRow_2(col);
            }
            else if(col.transform.position.y < 1.8 && col.transform.position.y > -0.8)
            {
                SortRow_3(col);
            }
            else if (col.transform.position.y < -0.8 && col.transform.position.y > -3.3)
            {
                SortRow_4(col);
            }
        }
    }
    /// <summary>
    /// All four row methods share the same x bands and target x values; they differ only in the
    /// fixed y, and each sets z to -5. For example, a letter at (1.0, 5.5) falls in row 1 and the
    /// -0.1 to 2.2 band, so it moves to (1.36, 5.2, -5).
    /// </summary>
    private void SortRow_1(Collider2D LC)
    {

        if(LC.transform.position.x > -4.9 && LC.transform.position.x < -2.5){
            LC.transform.position = new Vector3(-3.7f, 5.2f, -5);
        }
        else if(LC.transform.position.x > -2.5 && LC.transform.position.x < 0.1){
            LC.transform.position = new Vector3(-1.17f, 5.2f, -5);
        }
        else if(LC.transform.position.x > -0.1 && LC.transform.position.x < 2.2){
            LC.transform.position = new Vector3(1.36f, 5.2f, -5);
        }
        else if(LC.transform.position.x > 2.2 && LC.transform.position.x < 4.8){
            LC.transform.position = new Vector3(3.9f, 5.2f, -5);
        }
    }
    private void SortRow_2(Collider2D LC)
    {

        if(LC.transform.position.x > -4.9 && LC.transform.position.x < -2.5 ){
            LC.transform.position = new Vector3(-3.7f, 2.7f, -5);
        }
        else if(LC.transform.position.x > -2.5 && LC.transform.position.x < 0.1 ){
            LC.transform.position = new Vector3(-1.17f, 2.7f, -5);
        }
        else if(LC.transform.position.x > -0.1 && LC.transform.position.x < 2.2){
            LC.transform.position = new Vector3(1.36f, 2.7f, -5);
        }
        else if(LC.transform.position.x > 2.2 && LC.transform.position.x < 4.8){
            LC.transform.position = new Vector3(3.9f, 2.7f, -5);
        }
    }

    private void SortRow_3(Collider2D LC)
    {

        if(LC.transform.position.x > -4.9 && LC.transform.position.x < -2.5 ){
            LC.transform.position = new Vector3(-3.7f, 0.2f, -5);
        }
        else if(LC.transform.position.x > -2.5 && LC.transform.position.x < 0.1 ){
            LC.transform.position = new Vector3(-1.17f, 0.2f, -5);
        }
        else if(LC.transform.position.x > -0.1 && LC.transform.position.x < 2.2){
            LC.transform.position = new Vector3(1.36f, 0.2f, -5);
        }
        else if(LC.transform.position.x > 2.2 && LC.transform.position.x < 4.8){
            LC.transform.position = new Vector3(3.9f, 0.2f, -5);
        }
    }

    private void SortRow_4(Collider2D LC)
    {

        if(LC.transform.position.x > -4.9 && LC.transform.position.x < -2.5 ){
            LC.transform.position = new Vector3(-3.7f, -2.3f, -5);
        }
        else if(LC.transform.position.x > -2.5 && LC.transform.position.x < 0.1 ){
            LC.transform.position = new Vector3(-1.17f, -2.3f, -5);
        }
        else if(LC.transform.position.x > -0.1 && LC.transform.position.x < 2.2){
            LC.transform.position = new Vector3(1.36f, -2.3f, -5);
        }
        else if(LC.transform.position.x > 2.2 && LC.transform.position.x < 4.8){
            // An x at or beyond -4.9 or 4.8, or exactly on an inner boundary such as 2.2, matches
            // no branch, and the letter keeps its position.
            LC.transform.position = new Vector3(3.9f, -2.3f, -5);
        }
    }
}
