/*
 * Acts as a one-time pickup: when a collider tagged Player enters this trigger, it shows the gun
 * and fire button, adds 300 to the shared GameConstant.bulletCount, updates the label and
 * deactivates its own GameObject. A collider tagged Car instead shows textToSwitch for two seconds
 * through the hideText coroutine. BulletGiven stops the grant from repeating, and once it is set
 * OnTriggerExit no longer hides the gun.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class PistolHandler : MonoBehaviour
{
   
    public GameObject gun;
    public GameObject FireBTN;
    public GameObject textToSwitch;
    bool BulletGiven;
    public Text bulletCount;
    private void OnEnable()
    {
    }
    private void OnDisable()
    {
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Player"))
        {
            if (BulletGiven == false)
            {
                BulletGiven = true;
                FireBTN.SetActive(true);
                gun.SetActive(true);
                // The bullets are added to the current total, so 50 remaining becomes 350.
                GameConstant.bulletCount += 300;
                bulletCount.text = GameConstant.bulletCount.ToString();
                DisbaleMesh();
            }
        }
        else if (other.gameObject.tag.Equals("Car") )
        {
            textToSwitch.SetActive(true);
            StartCoroutine(hideText());
        }

        
    }

    IEnumerator hideText()
    {
        yield return new WaitForSeconds(2f);
        textToSwitch.SetActive(false);

    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag.Equals("Player"))
        {
            if (BulletGiven == false)
            {
                FireBTN.SetActive(false);
                gun.SetActive(false);
            }
        }
    }

    void HideGunAndButton()
    {
        FireBTN.SetActive(false);
        gun.SetActive(false);
    }
    void DisbaleMesh()
    {
        this.gameObject.SetActive(false);
    }

}
