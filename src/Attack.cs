using UnityEngine;

/// <summary>
/// A policeman's blow: the "Player" entering his trigger takes Power damage, unless gamePlay has
/// stopped the attacks while the robot drives.
/// </summary>
public class Attack : MonoBehaviour
{
    public float Power = 10;
    bool stopped;

    public void StopAttack(bool state)
    {
        stopped = state;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Player") && !stopped)
        {
            other.gameObject.GetComponent<PlayerDamageManager>().ApplyDimage(Power);
        }
    }
}
