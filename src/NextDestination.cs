/*
 * Sends any object tagged Traffic that has a NavMeshAgent and stands in this trigger on to
 * nextPoint. It then switches off nextPoint's box collider for one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class NextDestination : MonoBehaviour
{
    public GameObject nextPoint;

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag.Equals("Traffic") && other.gameObject.GetComponent<NavMeshAgent>() != null)
        {
            other.gameObject.GetComponent<NavMeshAgent>().SetDestination(nextPoint.transform.position);
            // The coroutine below switches this collider back on after the delay, even if another
            // hit has already restarted it.
            nextPoint.GetComponent<BoxCollider>().enabled = false;
            StartCoroutine(enableCollider(1f));
        }
    }

    IEnumerator enableCollider(float delay)
    {
        yield return new WaitForSeconds(delay);
        nextPoint.GetComponent<BoxCollider>().enabled = true;
    }
}
