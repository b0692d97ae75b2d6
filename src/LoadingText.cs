using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class LoadingText : MonoBehaviour{
    public string[] LoadingTexts;
    private Text gui;

    // Start is called before the first frame update
    private void Start(){
        gui = GetComponent<Text>();

        // With an empty list no text is cycled and the label keeps its original text.
        if (LoadingTexts.Length > 0) StartCoroutine(Loading()); // restituisce un enumeratore su cui iterare
    }

    private IEnumerator Loading(){
        while (true){
            // Shows each text for one second and wraps around endlessly.
            foreach (var mytext in LoadingTexts){
                gui.text = mytext;
                yield return new WaitForSeconds(1f);
            }
        }
    }
}
