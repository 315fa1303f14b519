/*
 * Now and then spawns an amongus and a vortex that drift left, and pauses the boomBox music for a
 * short jingle. Update starts SpawnarPorChance whenever no roll loop is running. The loop rolls
 * once a second until it hits, spawns through SpawnarAnimacoes, then clears its flags so Update
 * starts a new loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AmongusSpawner : MonoBehaviour
{
    [SerializeField]
    GameObject vortex;
    [SerializeField]
    GameObject amongus;
    [SerializeField]
    AudioClip amongusMusic;

    boomBox boombox;


    bool AtivouAmogus = false;
    bool AtivarCoroutine = true;
    int chance;
    // Start is called before the first frame update
    void Start()
    {
        boombox = FindObjectOfType<boomBox>();
    }

    IEnumerator SpawnarPorChance()
    {
        // Cleared before the first yield, so Update cannot start a second loop while this one
        // runs.
        AtivarCoroutine = false;
        while (AtivouAmogus == false)
        {
            // Range with ints excludes 3600, so each roll has a 1 in 3600 chance of equaling 1800.
            chance = Random.Range(0, 3600);
            if (chance == 1800)
            {
                AtivouAmogus = true;
                SpawnarAnimacoes();
            }
            yield return new WaitForSeconds(1f);
        }
        AtivouAmogus = false;
        AtivarCoroutine = true;
    }

    void SpawnarAnimacoes()
    {
        GameObject AmongusSpawn = Instantiate(amongus);
        AmongusSpawn.GetComponent<Rigidbody2D>().velocity = new Vector2(-1, 0);
        GameObject vortexSpawn = Instantiate(vortex);
        vortexSpawn.GetComponent<Rigidbody2D>().velocity = new Vector2(-1, 0);
        // At 1 unit per second, each object drifts about 6 units before it is removed.
        Destroy(AmongusSpawn, 6);
        Destroy(vortexSpawn, 6);
        StartCoroutine(desativarMusica());
        AudioSource.PlayClipAtPoint(amongusMusic, Camera.main.transform.position, 3f);
    }
   IEnumerator desativarMusica()
    {
        boombox.source.Pause();
        yield return new WaitForSeconds(3f);
        boombox.source.UnPause();
    }
    private void Update()
    {
        if (AtivarCoroutine == true)
        {
            StartCoroutine(SpawnarPorChance());
        }
    }
}
