/*
 * Checks the hero's health every frame and sets the GameOver trigger on this object's animator
 * whenever it is zero or below.
 */
using UnityEngine;

public class GameOverManager : MonoBehaviour
{
    public HeroHealth playerHealth;       
    Animator anim;                          

    void Awake ()
    {
        anim = GetComponent <Animator>();
    }
    void Update ()
    {
       
        if(playerHealth.currentHealth <= 0)
        {
            anim.SetTrigger ("GameOver");
        }
    }
}
