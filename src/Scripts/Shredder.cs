/*
 * Destroys any object that collides with it.
 */
using UnityEngine;

public class Shredder : MonoBehaviour
{

   private void OnCollisionEnter2D(Collision2D collision)
    {
        Destroy(collision.gameObject);
    }
    void Update()
    {
        
    }
}
