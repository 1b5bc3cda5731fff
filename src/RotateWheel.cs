using UnityEngine;

public class RotateWheel : MonoBehaviour
{
    public float speed = 500;
    // Update is called once per frame
    void Update()
    {
        // Each frame adds its turn: at 500 and 0.02 s per frame, X turns by -10 degrees.
        gameObject.transform.localEulerAngles += new Vector3(-1f * speed * Time.deltaTime, 0f, 0f);
    }
}
