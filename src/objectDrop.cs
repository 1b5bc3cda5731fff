/*
 * When this object touches something tagged Earth, it waits one second, then shows failText and
 * calls GameFail on the gamePlay script.
 */
using UnityEngine;
using UnityEngine.UI;

public class objectDrop : MonoBehaviour
{
    public gamePlay gamePlayScript;
    public Text gameFailText;
    public string failText = "You dropped the Important weapons ";

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag.Equals("Earth"))
        {
            Invoke("CallGameFail", 1f);
        }
    }

    private void CallGameFail()
    {
        gameFailText.text = failText;
        gamePlayScript.GameFail();
    }
}
