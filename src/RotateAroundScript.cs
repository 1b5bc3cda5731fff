using UnityEngine;

public class RotateAroundScript : MonoBehaviour
{

    public Transform target;
    public float speed = 10f;
    // Update is called once per frame
    void Update()
    {
        // Orbits target about world up at speed degrees per second, whatever the frame rate.
        transform.RotateAround(target.position,Vector3.up,speed*Time.deltaTime);
    }
}
