/*
 * Spins this object about its local up axis at five degrees per second.
 */
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine;

public class rotate : MonoBehaviour
{
    void Update()
    {
        transform.Rotate(Vector3.up * Time.deltaTime * 5);
       


    }
}
