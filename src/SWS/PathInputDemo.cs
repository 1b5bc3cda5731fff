/*
 * Scrubs a paused spline tween with the arrow keys. Start begins the movement and pauses it at
 * once. Update moves progress across the tween's duration and writes it to the tween's position,
 * and LateUpdate turns the model round while moving back.
 */
using UnityEngine;
using DG.Tweening;

namespace SWS
{
/// <summary>
/// Example script of customized user input for path movement
/// using the Animator from Unity.
/// </summary>
public class PathInputDemo : MonoBehaviour
{
    public float progress;
    public float speedMultiplier = 10;
    splineMove move;
    Animator animator;
    
    void Start()
    {
        animator = GetComponent<Animator>();
        move = GetComponent<splineMove>();
        move.StartMove();
        move.Pause();
        progress = 0;
    }

    void Update()
    {
        float speed = speedMultiplier / 100;
        float duration = move.tween.Duration();
        
        // using tweens from DG.Tweening (http://dotween.demigiant.com/)
        if (Input.GetKey("right"))
        {
            // At the default multiplier of 10, speed is 0.1, so holding the key for one second
            // adds 1 to progress. The clamp keeps it between 0 and the tween's duration.
            progress += Time.deltaTime * 10 * speed;
            progress = Mathf.Clamp(progress, 0, duration);
            move.tween.fullPosition = progress;
        }
 
        if (Input.GetKey("left"))
        {
            progress -= Time.deltaTime * 10 * speed;
            progress = Mathf.Clamp(progress, 0, duration);
            move.tween.fullPosition = progress;
        }
        
        if (Input.GetKey("right") || Input.GetKey("left"))
        {
            // At either end the walk animation speed drops to 0, even while a key is still held.
            if (progress != 0 && progress != duration)
                animator.SetFloat("Speed", move.speed);
            else
                animator.SetFloat("Speed", 0);
        } else
            animator.SetFloat("Speed", 0);
    }
    
    void LateUpdate()
    {
        if (Input.GetKey("left"))
        {
            Vector3 rot = transform.localEulerAngles;
            rot.y += 180;
            transform.localEulerAngles = rot;
        }
    }            
}}
