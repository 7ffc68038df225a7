using UnityEngine;

/// <summary>
/// Arrow keys move forward/back along the local axis and turn around world up, scaled by deltaTime.
/// </summary>
public class MoverTest : MonoBehaviour
{
    public Vector3 testvector;
    public float moveSpeed = 10f;
    public float turnSpeed = 50f;

    void Update()
    {
        if (Input.GetKey(KeyCode.UpArrow))
        {
            transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
            // Each frame the up arrow is held adds 5 units per second to moveSpeed, and nothing
            // resets it, so after 2 seconds held the speed is 20 instead of 10.
            moveSpeed = moveSpeed + (5f * Time.deltaTime);
        }
        if (Input.GetKey(KeyCode.DownArrow))
        {
            transform.Translate(-Vector3.forward * moveSpeed * Time.deltaTime);
        }
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            transform.Rotate(Vector3.up, -turnSpeed * Time.deltaTime);
        }
        if (Input.GetKey(KeyCode.RightArrow))
        {
            transform.Rotate(Vector3.up, turnSpeed * Time.deltaTime);
        }

    }
}
