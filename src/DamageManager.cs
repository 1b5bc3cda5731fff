using UnityEngine;

/// <summary>
/// A policeman's health. Each hit plays the Hit sound; the hit that reaches zero counts a kill
/// toward the level's target and takes the policeman out, so he neither counts again nor attacks.
/// </summary>
public class DamageManager : MonoBehaviour
{
    public float Health = 20;
    public float RemainingHealth;

    void Awake()
    {
        RemainingHealth = Health;
    }

    public void ApplyDimage(float hitValue)
    {
        SoundManager.PlaySound(SoundManager.NameOfSounds.Hit);
        RemainingHealth -= hitValue;
        if (RemainingHealth <= 0)
        {
            RemainingHealth = 0;
            Die();
        }
    }

    void Die()
    {
        GameConstant.totalKills++;
        SoundManager.PlaySound(SoundManager.NameOfSounds.HumenDeath);
        gameObject.SetActive(false);
    }
}
