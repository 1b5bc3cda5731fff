using UnityEngine;

public class trafficHandler : MonoBehaviour
{
    Transform target;
    SWS.splineMove sm;
    float distance;
    bool isPaused;
    public GameObject[] trucks;

    void Start()
    {
        var truckNumber = PlayerPrefs.GetInt("SelectedTruck",1);
        // SelectedTruck is 1-based: the default 1 targets trucks[0].
        target = trucks[truckNumber-1].transform ;
        sm = this.gameObject.GetComponent<SWS.splineMove>();
    }

    void Update()
    {
        distance = Vector3.Distance(target.position, this.gameObject.transform.position);
        // Within 20 units of the truck, the spline is paused on every frame. isPaused makes Resume
        // run once, on leaving that range.
        if (distance < 20)
        {
            sm.Pause(0f);
            isPaused = true;
        }
        else
        {
            if (isPaused == true)
            {
                isPaused = false;
                sm.Resume();
            }
        }
    }
}
