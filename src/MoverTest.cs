using UnityEngine;

/// <summary>
/// Arrow keys move forward/back along the local axis and turn around world up, scaled by deltaTime.
/// </summary>
public class MoverTest : MonoBehaviour
{
    public Vector3 testvector;
    public float moveSpeed = 10f;
    public float turnSpeed = 50f;
    float startSpeed;

    void Start()
    {
        startSpeed = moveSpeed;
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.UpArrow))
        {
            transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
            // While the up arrow is held, moveSpeed grows by 5 units per second; on release it
            // goes back to the set speed.
            moveSpeed = moveSpeed + (5f * Time.deltaTime);
        }
        else
        {
            moveSpeed = startSpeed;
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
