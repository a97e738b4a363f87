/*
 * When the ball hits a collider tagged Bounce, flips the sign of the shared forceBounce and raises
 * changeDirection. SceneDemoManager.FixedUpdate consumes that flag to push the ball the other way.
 */
using UnityEngine;

public class DetectDirection : MonoBehaviour
{
    private SceneDemoManager sceneman;
    private DataController datacontroller;

    void Awake()
    {
        GameObject dataControllerObject = GameObject.Find("DataController");
        datacontroller = dataControllerObject.GetComponent<DataController>();
    }

    private void OnCollisionEnter(Collision collision)
    {
        if( collision.collider.tag == "Bounce")
        {
            datacontroller.changeDirection = true;
            datacontroller.forceBounce = -datacontroller.forceBounce;            
        }
    }
}
