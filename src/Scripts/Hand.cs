/*
 * Rotates a rigidbody toward the mouse: Update reads the cursor and FixedUpdate applies the angle.
 */
using UnityEngine;

public class Hand : MonoBehaviour
{
    public Rigidbody2D rb;
    public Camera cam;
    Vector2 mousePos;


    // Update is called once per frame
    void Update()
    {
        mousePos = cam.ScreenToWorldPoint(Input.mousePosition);
    }

    private void FixedUpdate()
    {
        Vector2 lookDir = mousePos - rb.position;
        // For example, a cursor straight above gives lookDir (0,1) and an angle of 90.
        float angle = Mathf.Atan2(lookDir.y, lookDir.x) * Mathf.Rad2Deg;
        rb.rotation = angle;
    }
}
