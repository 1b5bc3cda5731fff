/*
 * Acts as a finish trigger. The first Player entry marks the level cleared and calls
 * gamePlay.showGameOver two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EVP;

public class levelComplete : MonoBehaviour
{
    public gamePlay GamePlayScript;
    public bool levelClear = false;
    private void OnTriggerEnter(Collider other)
    {
        
         if (other.gameObject.tag.Equals("Player") && !levelClear)
        {
            StartCoroutine(gameOver());
            // Later entries during the wait are ignored.
            levelClear = true;
        }
    }

    IEnumerator gameOver()
    {
        yield return new WaitForSeconds(2);
        GamePlayScript.showGameOver();
    }
}
