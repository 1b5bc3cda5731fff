/*
 * When a Bus enters this water trigger, it waits half a second, then sets the failure message and
 * calls GameFail on the gamePlay script.
 */
using UnityEngine;
using UnityEngine.UI;

public class waterScript : MonoBehaviour
{
    public gamePlay gamePlayScript;
    public Text gameFailText;
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Bus"))
        {
            Debug.Log("in trigger for water  ");
            Invoke("CallGameFail", 0.5f);
        }
    }
    void CallGameFail()
    {
        gameFailText.text = "Drive Safe! , Sharp turns took many lives.  ";
        gamePlayScript.GameFail();
    }
}
