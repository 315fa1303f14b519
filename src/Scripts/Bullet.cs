/*
 * A bullet that plays clip 0 or 1 at random when spawned (the int Range excludes 2) and is
 * destroyed on its first collision.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{

    [SerializeField]
    AudioClip[] clip;
    private void OnCollisionEnter2D(Collision2D collision)
    {
        Destroy(gameObject);
    }

    void Start()
    {
        AudioSource.PlayClipAtPoint(clip[Random.Range(0,2)], Camera.main.transform.position, 1f);
    }
    void Update()
    {
        
    }
}
