/*
 * Runs a repeating alarm. After a wait, it pauses the music, hides Screen, spawns Alarme and plays
 * a looping alarm sound with a countdown from referenceTime; if the countdown reaches zero, scene
 * 2 loads. The wait, the spawn and the countdown are chained through flags that Update checks.
 * Botao ends an alarm by resetting tempoPassando, ativarContagem and AtivarCoroutine through these
 * public fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class alarmactivator : MonoBehaviour
{
    public bool tempoPassando = true;
    bool tempoPassou = false;
    public bool AtivarCoroutine = true;
    bool firstTime = true;
    [SerializeField]
    boomBox boombox;
    [SerializeField]
    GameObject Alarme;
    [SerializeField]
    AudioClip clip;
    [SerializeField]
    public TextMeshProUGUI textoAlarme;
    [SerializeField]
    public AudioSource myAudioSource;
    int time;
    [SerializeField]
    float alarmTime;
    public int referenceTime = 10;
    public bool ativarContagem = false;
    [SerializeField]
    public GameObject Screen;
    [SerializeField]
    public Level level;
    // Start is called before the first frame update
    void Start()
    {
        time = referenceTime;
        myAudioSource.loop = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (tempoPassando == true)
        {
            // EsperarTempoSpawn clears tempoPassando before its first yield, so only one wait runs
            // for each reset.
            StartCoroutine(EsperarTempoSpawn());

        }
        if (tempoPassou == true)
        {
            SpawnarAlarme();
        }
        if (ativarContagem == true)
        {
            textoAlarme.text = "Alarm time left: " + time + "s";
        }
        if (ativarContagem == true && AtivarCoroutine == true)
        {
            StartCoroutine(ComecarContagem());
        }
        // With referenceTime 10 and no button press, time goes from 10 to 0 in about 10 seconds.
        if (time <= 0)
        {
            level.SceneLoader(2);
        }
    }

    IEnumerator EsperarTempoSpawn()
    {
        tempoPassando = false;
        if (firstTime == true)
        {
            // The first alarm comes after 5 seconds; later ones wait alarmTime.
            yield return new WaitForSeconds(5f);
            tempoPassou = true;
            firstTime = false;
        }
        else
        {
            yield return new WaitForSeconds(alarmTime);
            tempoPassou = true;
        }
    }

    void SpawnarAlarme()
    {
        boombox.source.Pause();
        time = referenceTime;
        ativarContagem = true;
        Screen.SetActive(false);
        tempoPassou = false;
        Instantiate(Alarme);
        myAudioSource.clip = clip;
        myAudioSource.Play();
    }

    IEnumerator ComecarContagem()
    {
        AtivarCoroutine = false;
        yield return new WaitForSeconds(1f);
        time -= 1;
        AtivarCoroutine = true;
    }

}
