// Stand-in for Simple Waypoint System's path follower (SWS.splineMove) and the DOTween tween that it
// drives (DG.Tweening), written from what the scripts call. The path runs straight between its waypoints.
using UnityEngine;

namespace DG.Tweening
{
    public class Tween
    {
        float position;
        internal bool playing;
        internal float duration;
        internal System.Action moved;
        public bool IsPlaying() => playing;
        public float Duration() => duration;

        /// <summary>Seconds into the tween; setting it moves the object to that point of the path.</summary>
        public float fullPosition
        {
            get => position;
            set { position = Mathf.Clamp(value, 0, duration); moved(); }
        }
    }
}

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public Vector3[] waypoints;
        public float speed = 5;
        public bool onStart;
        public DG.Tweening.Tween tween;

        void Start()
        {
            if (onStart) StartMove();
        }

        void Update()
        {
            if (tween == null || !tween.playing) return;
            tween.fullPosition += Time.deltaTime;
            tween.playing = tween.fullPosition < tween.duration;
        }

        public void StartMove()
        {
            float length = 0;
            for (int i = 1; i < waypoints.Length; i++) length += Vector3.Distance(waypoints[i - 1], waypoints[i]);
            tween = new DG.Tweening.Tween { duration = length / speed, moved = Place, playing = true };
            tween.fullPosition = 0;
        }

        /// <summary>Stops the tween, for that long when seconds is above 0.</summary>
        public void Pause(float seconds = 0)
        {
            if (tween == null) return;
            tween.playing = false;
            if (seconds > 0) Invoke("Resume", seconds);
        }

        public void Resume()
        {
            if (tween != null) tween.playing = true;
        }

        void Place()
        {
            float left = tween.fullPosition * speed;
            for (int i = 1; i < waypoints.Length; i++)
            {
                float d = Vector3.Distance(waypoints[i - 1], waypoints[i]);
                if (left <= d || i == waypoints.Length - 1)
                {
                    transform.position = waypoints[i - 1] + (waypoints[i] - waypoints[i - 1]) * (d > 0 ? Mathf.Clamp(left / d, 0, 1) : 1);
                    return;
                }
                left -= d;
            }
        }
    }
}
