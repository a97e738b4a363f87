/*
 * Spins a rigidbody about its local X axis with the up and down arrow keys and passes its X
 * angular speed to a shader property on an optional renderer.
 */
using UnityEngine;

public class ExampleWheelController : MonoBehaviour
{
    private Rigidbody m_Rigidbody;

    public float      acceleration;
    public Renderer   motionVectorRenderer;

    void Start ()
    {
        m_Rigidbody = GetComponent<Rigidbody>();
        // Raises Unity's default cap on angular speed to 100, the same figure used to scale the
        // motion amount below.
        m_Rigidbody.maxAngularVelocity = 100.0f;
    }

    void Update ()
    {
        if (Input.GetKey(KeyCode.UpArrow))
        {
            m_Rigidbody.AddRelativeTorque(new Vector3(-1.0f * acceleration, 0.0f, 0.0f), ForceMode.Acceleration);
        }
        else if (Input.GetKey(KeyCode.DownArrow))
        {
            m_Rigidbody.AddRelativeTorque(new Vector3(1.0f * acceleration, 0.0f, 0.0f), ForceMode.Acceleration);
        }

        // For example, an X angular velocity of -30 gives 0.3, which the clamp then limits to
        // 0.25.
        var _motionAmount = -1 * m_Rigidbody.angularVelocity.x / 100.0f;

        if (motionVectorRenderer)
        {
            motionVectorRenderer.material.SetFloat(Uniforms._MotionAmount, Mathf.Clamp(_motionAmount, -0.25f, 0.25f));
        }
    }

    private static class Uniforms
    {
        /// <summary>
        /// The property id is looked up once and reused by every frame's SetFloat call.
        /// </summary>
        internal static readonly int _MotionAmount = Shader.PropertyToID("_MotionAmount");
    }
}
