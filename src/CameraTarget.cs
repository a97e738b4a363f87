using UnityEngine;

/// <summary>
/// ExecuteInEditMode makes the camera keep aiming at the target in the editor too.
/// </summary>
[ExecuteInEditMode]
public class CameraTarget : MonoBehaviour
{

    public Transform m_TargetOffset;

    // Update is called once per frame
    void LateUpdate()
    {
        // This runs in LateUpdate so the camera aims after the target has moved this frame.
        transform.LookAt(m_TargetOffset);
    }
}
