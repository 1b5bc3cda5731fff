/*
 * Activates one randomly chosen entry of allProbs and deactivates all the others. The int
 * Random.Range excludes its upper bound, so the index stays valid.
 */
using UnityEngine;

public class ProbsHandlerScript : MonoBehaviour
{
    public GameObject[] allProbs;

    private void Awake() {
        int randomIndex = Random.Range(0, allProbs.Length);
        for(int i = 0; i < allProbs.Length ; i++)
        {
           if(i == randomIndex)
            {
                allProbs[i].SetActive(true);
            }
            else
            {
                allProbs[i].SetActive(false);
            }
        }
    }
}
