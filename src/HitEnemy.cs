/*
 * When this trigger touches an object tagged Enemy, it applies Power as damage through the enemy's
 * DamageManager. It shows one random hit image and hides that image again half a second later.
 */
using System.Collections;
using UnityEngine;

public class HitEnemy : MonoBehaviour
{
    public GameObject[] hitImages;
    private int index;
    public float Power = 10;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Enemy"))
        {
            other.gameObject.GetComponent<DamageManager>().ApplyDimage(Power);
            // Integer Random.Range excludes its upper bound, so the index stays inside hitImages.
            index = Random.Range(0, hitImages.Length);
            hitImages[index].SetActive(true);
            StartCoroutine(hideImage(hitImages[index]));
        }
    }

    IEnumerator hideImage(GameObject obj)
    {
        yield return new WaitForSeconds(0.5f);
        obj.SetActive(false);
    }
}
