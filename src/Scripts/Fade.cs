/*
 * Fades a black image from opaque to clear, then disables it once.
 */
using UnityEngine;
using UnityEngine.UI;

public class Fade : MonoBehaviour
{

    [SerializeField]
    Image fundo;
    float opacidade = 1;
    bool imagemDesativou;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(opacidade >= 0)
        {
            // The step is per frame, not per second, so going from 1 to 0 takes about 1000 frames.
            opacidade -= 0.001f;
        }

        fundo.color = new Color(0, 0, 0, opacidade);

        if(imagemDesativou == false && opacidade <= 0)
        {
            fundo.enabled = false;
            imagemDesativou = true;
        }
    }
}
