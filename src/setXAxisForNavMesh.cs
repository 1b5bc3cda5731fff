using UnityEngine;

public class setXAxisForNavMesh : MonoBehaviour
{
    public float x_Axis_Val = 345f;
    void OnTriggerStay(Collider other)
    {
        // On each physics step inside this trigger, traffic pitch is forced to x_Axis_Val, 345 by
        // default; its heading and roll are kept.
        if (other.gameObject.tag.Equals("Traffic"))
        {
            Debug.Log("settle x direction ");
            other.gameObject.transform.eulerAngles = new Vector3(x_Axis_Val, other.gameObject.transform.eulerAngles.y, other.gameObject.transform.eulerAngles.z);
        }
    }
}
