/*
 * Spins a rigidbody wheel about its local x axis from the arrow keys and passes its scaled,
 * clamped spin rate to a motion shader property.
 */
using UnityEngine;

public class ExampleWheelController : MonoBehaviour
{
    public float acceleration;
	public Renderer motionVectorRenderer;

    private Rigidbody m_Rigidbody;

	private static class Uniforms
	{
		internal static readonly int _MotionAmount = Shader.PropertyToID("_MotionAmount");
	}

	private void Start()
    {
        m_Rigidbody = GetComponent<Rigidbody>();
		m_Rigidbody.maxAngularVelocity = 100;
	}

    private void Update()
	{
		if (Input.GetKey(KeyCode.UpArrow))
		{
	        m_Rigidbody.AddRelativeTorque(new Vector3(-1 * acceleration, 0.0f, 0.0f), ForceMode.Acceleration);
		}
		else if (Input.GetKey (KeyCode.DownArrow))
		{
			m_Rigidbody.AddRelativeTorque (new Vector3 (1 * acceleration, 0.0f, 0.0f), ForceMode.Acceleration);
		}

		if (motionVectorRenderer)
		{
			// Dividing by the 100 cap set in Start scales x spin to at most 1 before clamping; an
			// x rate of -20 gives 0.2.
			float angVelocity = -m_Rigidbody.angularVelocity.x / 100.0f;
			motionVectorRenderer.material.SetFloat(Uniforms._MotionAmount, Mathf.Clamp(angVelocity, -0.25f, 0.25f));
		}
	}
}
