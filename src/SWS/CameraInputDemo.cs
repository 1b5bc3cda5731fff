using UnityEngine;
using DG.Tweening;

namespace SWS
{
/// <summary>
/// Example script of customized user input for path movement.
/// </summary>
public class CameraInputDemo : MonoBehaviour
{

    splineMove myMove;
    public string infoText = "Welcome to this customized input example";
    
    void Start()
    {
        // Starting and then pausing creates the tween and holds the object at the path start until
        // input arrives.
        myMove = gameObject.GetComponent<splineMove>();
        myMove.StartMove();
        myMove.Pause();
    }

    void Update()
    {
        // Input is read only while a tween exists and is paused; Up resumes it.
        if (myMove.tween == null || myMove.tween.IsPlaying())
            return;
            
        // using tweens from DG.Tweening (http://dotween.demigiant.com/)
        if (Input.GetKeyDown(KeyCode.UpArrow))
            myMove.Resume();
    }
    
    // DEMO: show the text information
    void OnGUI()                     
    {
        // The box shows only while movement is stopped, at the right edge, half-way down the
        // screen.
        if (myMove.tween != null && myMove.tween.IsPlaying())
            return;
            
        GUI.Box(new Rect(Screen.width - 150, Screen.height / 2, 150, 100), string.Empty);
        Rect rec = new Rect(Screen.width - 130, Screen.height / 2 + 10, 110, 90);
        GUI.Label(rec, infoText);
    }
    
    // DEMO: show informations
    public void ShowInformation(string text)
    {
        // Replaces the text the box shows from the next GUI pass.
        infoText = text;    
    }
}}
