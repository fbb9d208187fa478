/*
 * Shows the shared static score in this object's Text, resetting it to zero in Awake and redrawing
 * it every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{
    public static int score;       
    Text text;                      


    void Awake ()
    {
        text = GetComponent <Text> ();
        score = 0;
    }

    void Update ()
    {
        text.text = "Score: " + score;
    }
}
