using UnityEngine;
using TMPro;

//Classe pour chaque texte avec les clés dans le fichier .json (vers fichier GameScreen panelQuestions/ questionText)
public class LocalizedText : MonoBehaviour{

    public string key;
    // Start is called before the first frame update
    void Start(){
        // Reads the table only once at start, so a later language switch does not refresh this
        // text.
        GetComponent<TextMeshProUGUI>().text = LocalizationManager.instance.GetLocalizedValue(key);
    }

}
