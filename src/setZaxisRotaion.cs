/*
 * From Awake on, every five seconds, zeroes this object's world Z rotation and keeps X and Y.
 */
using UnityEngine;

public class setZaxisRotaion : MonoBehaviour
{
    private void Awake() {
        InvokeRepeating("setRotaionZ", 0f, 5f);
    }

    void setRotaionZ()
    {
        gameObject.transform.eulerAngles = new Vector3(gameObject.transform.eulerAngles.x, gameObject.transform.eulerAngles.y,0f);
    }
}
