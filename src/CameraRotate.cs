/*
 * While the right mouse button is held, mouse movement builds up yaw and pitch that set the
 * camera's angles; otherwise the camera eases back to the rotation it had at start.
 */
using UnityEngine;

public class CameraRotate : MonoBehaviour
{
    public float speedH = 2.0f;
    public float speedV = 2.0f;
 
    private float yaw;
    private float pitch;

    private Quaternion originalRotation;

    void Start()
    {
        originalRotation = transform.rotation;
    }

    void Update()
    {
        
        if (Input.GetMouseButton(1))
        {
            yaw += speedH * Input.GetAxis("Mouse X");
            pitch -= speedV * Input.GetAxis("Mouse Y");
            
            transform.eulerAngles = new Vector3(pitch, yaw, 0.0f);
        }
        else
        {
            // Yaw and pitch are kept here, so the next drag resumes from them.
            transform.rotation = Quaternion.Slerp(transform.rotation, originalRotation, Time.deltaTime * 5);
        
        }
    }


}
