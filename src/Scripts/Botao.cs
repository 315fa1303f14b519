/*
 * A button that ends an alarm. Any collision presses it and sets tempoPassando, so alarmactivator
 * starts waiting for the next alarm. After half a second on the pressed sprite, it resumes the
 * music, shows Screen, stops the alarm sound, resets the countdown flags and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Botao : MonoBehaviour
{
    alarmactivator alarmactivation;
    [SerializeField]
    Sprite botãoapertado;
    [SerializeField]
    boomBox boombox;


    private void OnCollisionEnter2D(Collision2D collision)
    {
        alarmactivation.tempoPassando = true;
        gameObject.GetComponent<SpriteRenderer>().sprite = botãoapertado;
        StartCoroutine(DeixarAnimação());
    }

    IEnumerator DeixarAnimação()
    {
        yield return new WaitForSeconds(0.5f);
        boombox.source.UnPause();
        alarmactivation.Screen.SetActive(true);
        alarmactivation.myAudioSource.Stop();
        alarmactivation.AtivarCoroutine = true;
        alarmactivation.ativarContagem = false;
        alarmactivation.textoAlarme.text = "";
        Destroy(gameObject);

    }
    void Start()
    {
        // The serialized boombox is replaced here by the first boomBox found in the scene.
        alarmactivation = FindObjectOfType<alarmactivator>();
        boombox = FindObjectOfType<boomBox>();
    }

}
