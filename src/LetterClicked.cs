/*
 * Declares a MonoBehaviour component with no fields or methods.
 */
using UnityEngine;

public class LetterClicked : MonoBehaviour
{
    
}
