/*
 * Tracks the player's health and shows it as a 0 to 1 health bar fill. At zero it sets the death
 * animation flags, writes a failure message and hands the loss to the gamePlay object.
 */
using UnityEngine;

public class PlayerDamageManager : MonoBehaviour
{
    public float RemainingHealth;
    public float Health = 200;
    public Animator anim;
    public gamePlay GP;
    public UnityEngine.UI.Image HealthBarFill;


    // Start is called before the first frame update
    void Start()
    {
        anim = gameObject.GetComponent<Animator>();
        RemainingHealth = Health;
        HealthBarFill.fillAmount = RemainingHealth / Health;
    }

    public void ApplyDimage(float hitValue)
    {
        // A dead robot takes no more hits.
        if (RemainingHealth <= 0)
        {
            return;
        }
        // A hit at or above the health left ends at exactly zero: with 50 left, a 60 hit gives 0,
        // not -10, and calls Die once.
        if (RemainingHealth <= hitValue)
        {
            RemainingHealth = 0;
            HealthBarFill.fillAmount = 0;
            Die();
        }
        else
        {
            RemainingHealth -= hitValue;
            HealthBarFill.fillAmount = RemainingHealth / Health;
        }
    }

    void Die()
    {

        anim.SetBool("Grounded", true);
        anim.SetFloat("Speed", 0);
        anim.SetBool("kick", false);
        anim.SetBool("punch", false);
        anim.SetBool("Death", true);
        GP.LevelFailText.text = "You Lost your health, try again with better plan and kill them all";
        GP.GameFail();
    }
}
