/*
 * Moves the object's CharacterController with WASD at 5 units per second along its own forward and
 * right axes, and turns it about its up axis at 30 degrees per second with the arrow keys,
 * checking the keys every frame.
 */
using UnityEngine;

public class ADirection : MonoBehaviour
{
    CharacterController controller;
    public void Awake()
    {
        controller = gameObject.GetComponent<CharacterController>();
    }

    /// <summary>
    /// Each key is tested on its own, so W with D moves about 7.07 units per second diagonally, and
    /// opposite keys cancel out.
    /// </summary>
    public void Update()
    {
        if (Input.GetKey(KeyCode.W))
        {
            controller.Move(transform.forward * 5 * Time.deltaTime);
        }
        if (Input.GetKey(KeyCode.S))
        {
            controller.Move(-transform.forward * 5 * Time.deltaTime);
        }
        if (Input.GetKey(KeyCode.A))
        {
            controller.Move(-transform.right * 5 * Time.deltaTime);

        }
        if (Input.GetKey(KeyCode.D))
        {
            controller.Move(transform.right * 5 * Time.deltaTime);
        }
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            transform.Rotate(-Vector3.up * 30 * Time.deltaTime, Space.Self);
        }
        if (Input.GetKey(KeyCode.RightArrow))
        {
            transform.Rotate(Vector3.up * 30 * Time.deltaTime, Space.Self);
        }
    }
}
