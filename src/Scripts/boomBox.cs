/*
 * Plays music tracks and switches track whenever something collides with it; other scripts pause
 * and resume its public source.
 */
using UnityEngine;

public class boomBox : MonoBehaviour
{
    [SerializeField]
    AudioClip[] clips;
    [SerializeField]
    public AudioSource source; 
    int numeroAtual;
    int chance;

    private void OnCollisionEnter2D(Collision2D collision)
    {
        source.Stop();
        // There are 21 possible values, so clips[4] plays with a 1 in 21 chance; numeroAtual is
        // left unchanged, so the rotation resumes afterward.
        chance = Random.Range(0, 21);
        if(chance == 10)
        {
            source.clip = clips[4];
        }
        else
        {

            // Cycles the index through 0, 1, 2, 3 and back to 0.
            if (numeroAtual == 3)
            {
                numeroAtual = 0;
            }
            else
            {
                numeroAtual += 1;
            }
            source.clip = clips[numeroAtual];

        }
        source.Play();
    }
    void Start()
    {
        numeroAtual = Random.Range(0, 4);
        source.clip = clips[numeroAtual];
        source.Play();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
