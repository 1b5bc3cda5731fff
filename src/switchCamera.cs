/*
 * When a Bus enters, shows and animates the change camera button for five seconds and deactivates
 * the other side's collider object for twenty five seconds. Each entry starts its own timers, and
 * each timer hides or restores its object when it ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class switchCamera : MonoBehaviour
{
    public GameObject changeCameraButton;
    public GameObject otherSideCollider;
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Bus"))
        {
            otherSideCollider.SetActive(false);
            changeCameraButton.SetActive(true);
            StartCoroutine(activateOtherSideCollider(25f));
            changeCameraButton.GetComponent<Animator>().enabled = true;
            StartCoroutine(HideCamButton(5f));
        }
    }

    IEnumerator activateOtherSideCollider(float delay) {
        yield return new WaitForSeconds(delay);
        otherSideCollider.SetActive(true);
    }

    IEnumerator HideCamButton(float delay) {
        yield return new WaitForSeconds(delay);
        changeCameraButton.SetActive(false);
    }
}
