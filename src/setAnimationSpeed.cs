using UnityEngine;

public class setAnimationSpeed : MonoBehaviour
{
    public float animSpeed = 2;
    Animation anim;
    // Start is called before the first frame update
    void Start()
    {
        anim = this.gameObject.GetComponent<Animation>();

        anim.Play("Spread");
        // Speed multiplier for the "Spread" clip: the default 2 plays it twice as fast.
        anim["Spread"].speed = animSpeed;
    }

}
