using UnityEngine;

public class Shooting : MonoBehaviour
{
    public Transform firePoint;
    public GameObject bulletPrefab;

    public float bulletForce = 20f;
    // Start is called before the first frame update
    void Start()
    {
        // Tints the prefab itself, so every bullet instantiated afterward is 70% opaque.
        bulletPrefab.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.7f);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            Shoot();
        }
    }

    void Shoot()
    {
        GameObject bullet = Instantiate(bulletPrefab, firePoint.position, firePoint.rotation);
        Rigidbody2D rb = bullet.GetComponent<Rigidbody2D>();
        // Impulse applies the whole force at once, along firePoint's local up.
        rb.AddForce(firePoint.up * bulletForce, ForceMode2D.Impulse);
    }
}
