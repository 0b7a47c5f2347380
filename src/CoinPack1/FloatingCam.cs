/*
 * Free-flying camera: WASD moves along the camera's own axes, space and left shift move it up and
 * down, the mouse turns it, and a left click launches a bullet copy forward.
 */
using UnityEngine;

namespace CoinPack1{
public class FloatingCam : MonoBehaviour
{
    public GameObject bullet;

    // movement config
    public float mouseSensitivity = 1.0f;
    public float walkSpeed = 2.0f;
	public float bulletForce = 1200;

    private float yaw = 0.0f;
    private float pitch = 0.0f;

    void Update()
    {
        // Keyboard commands
        if (Input.GetKey("w")) 
            transform.position += transform.forward * Time.deltaTime * this.walkSpeed;
        if (Input.GetKey("a")) 
            transform.position += transform.right * -Time.deltaTime * this.walkSpeed;
        if (Input.GetKey("s")) 
            transform.position += transform.forward * -Time.deltaTime * this.walkSpeed;
        if (Input.GetKey("d")) 
            transform.position += transform.right * Time.deltaTime * this.walkSpeed;
        if (Input.GetKey("space")) 
            transform.position += transform.up * Time.deltaTime * this.walkSpeed;
        if (Input.GetKey("left shift")) 
            transform.position += transform.up * -Time.deltaTime * this.walkSpeed;

		if(Input.GetMouseButtonDown(0)){
			// The bullet prefab must carry a Rigidbody, because the result of GetComponent is used
			// directly.
			GameObject ball=Instantiate(bullet,transform.position,Quaternion.identity);
			Rigidbody rb=ball.GetComponent<Rigidbody>();
			rb.AddForce(transform.forward*bulletForce);
		}
		
        // Get mouse movement
        float mouseDeltaX = Input.GetAxis("Mouse X") * this.mouseSensitivity;
        // Mouse Y is negated so that moving the mouse up lowers pitch, which tilts the view upward
        // in Unity's Euler convention.
        float mouseDeltaY = Input.GetAxis("Mouse Y") * -this.mouseSensitivity;

        // Calculate new pitch/yaw values
        this.yaw += mouseDeltaX;
        // Pitch stops at ±89 degrees so the view cannot flip over the vertical, while yaw is left
        // unbounded.
        this.pitch = Mathf.Clamp(this.pitch + mouseDeltaY, -89, 89);

        // Set pitch/yaw on camera's transform
        transform.rotation = Quaternion.Euler(this.pitch, this.yaw, 0);
    }
}
}
