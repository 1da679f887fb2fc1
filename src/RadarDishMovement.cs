/*
 * Swings the object about its local y axis by _Angle times a sine of elapsed time, so yaw stays
 * within plus or minus _Angle degrees.
 */
using UnityEngine;

public class RadarDishMovement : MonoBehaviour {

    public float _Angle;
    public float _Period;
    float _Time;
    public bool reverseDirection;

	// Use this for initialization
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {

        if (reverseDirection)
        {
            _Time += Time.deltaTime;
            // A full swing takes 2π times _Period seconds; reverseDirection only flips the sign.
            float angle = Mathf.Sin(_Time / _Period);
            transform.localRotation = Quaternion.Euler(new Vector3(0, angle * -_Angle, 0));
        }

        else
        {
            _Time += Time.deltaTime;
            float angle = Mathf.Sin(_Time / _Period);
            transform.localRotation = Quaternion.Euler(new Vector3(0, angle * _Angle, 0));
        }
    }
}
