/*
 * Keyboard-driven debug movement for a transform, with the main camera placed after it every frame
 * in third or first person.
 */
using UnityEngine;

public class ViewBase : MonoBehaviour
{
    public Vector3 offsetTps;
    public Vector3 offsetFps;
    public bool tps = true;
	void Update ()
    {
        if (Input.GetKey(KeyCode.W))
        {
            // Moves 0.1 units per frame, so speed depends on the frame rate.
            transform.Translate(transform.forward * 0.1f);
        }
        if (Input.GetKey(KeyCode.S))
        {
            transform.Translate(transform.forward * -0.1f);
        }
        if (Input.GetKey(KeyCode.A))
        {
            transform.Translate(transform.right * -0.1f);
        }
        if (Input.GetKey(KeyCode.D))
        {
            transform.Translate(transform.right * 0.1f);
        }
        if (Input.GetKey(KeyCode.Q))
        {
            // Q and E rotate 0.5 degrees per frame, about local X and local Y respectively.
            transform.Rotate(0.5f, 0, 0);
        }
        if (Input.GetKey(KeyCode.E))
        {
            transform.Rotate(0, 0.5f, 0);
        }

	    if(tps)

        {
            // Third person: the camera sits at the world offset offsetTps from the object and
            // looks back along it, ignoring the object's rotation.
            Camera.main.transform.rotation = Quaternion.LookRotation(-offsetTps);
            Camera.main.transform.position = transform.position + offsetTps;
        }
        else
        {
            //Camera FPS on the move
            Vector3 movedir = transform.forward.normalized * offsetFps.z + transform.right.normalized * offsetFps.x;
            // First person: offsetFps x and z follow the object's right and forward, y is a fixed
            // world height, and the camera copies the object's rotation.
            movedir.y = offsetFps.y;

            Camera.main.transform.rotation = transform.rotation;
            Camera.main.transform.position = transform.position + movedir;
        }

    }
}
