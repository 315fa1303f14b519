/*
 * Counts a level timer down one second at a time, then fades to black and loads scene 3. Update
 * starts timePass once the previous tick has finished and shows the remaining seconds. Once time
 * reaches zero, it raises the fade image's opacity every frame. When the image is opaque, final
 * runs once and loads the next scene after a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TimeManagement : MonoBehaviour
{
    [SerializeField] int time = 2;
    bool AtivarCoroutine = true;
    [SerializeField]
    TextMeshProUGUI textoTempo;
    [SerializeField]
    Image fundo;
    float opacidade;
    bool ImagemAtivada = false;
    bool AtivarFinal = true;
    [SerializeField]
    Level level;
    // Start is called before the first frame update
    void Start()
    {
        fundo.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (AtivarCoroutine == true && time > 0)
        {
            StartCoroutine(timePass());
        }
        textoTempo.text = "Time Left: " + time + "s";
        if (time <= 0)
        {
            if (ImagemAtivada == false)
            {
                fundo.enabled = true;
                ImagemAtivada = true;
            }
            // The opacity grows per frame, so the fade takes about 1000 frames.
            opacidade += 0.001f;
            fundo.color = new Color(0, 0, 0, opacidade);
        }
        if (opacidade >= 1 && AtivarFinal == true)
        {
            StartCoroutine(final());
        }
    }

    IEnumerator final()
    {
        AtivarFinal = false;
        yield return new WaitForSeconds(1f);
        level.SceneLoader(3);
    }
    IEnumerator timePass()
    {
        AtivarCoroutine = false;
        yield return new WaitForSeconds(1f);
        time -= 1;
        AtivarCoroutine = true;
    }

}
