using UnityEngine;

public class CameraMovementScript : MonoBehaviour
{
    public Transform targetPosition;
    public float moveSpeed;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (targetPosition != null)
        {
            // Moves a fraction of the remaining gap each frame; t above 1 snaps to the target.
            transform.position = Vector3.Lerp(transform.position, targetPosition.transform.position, Time.deltaTime*moveSpeed);
        }
    }
}
