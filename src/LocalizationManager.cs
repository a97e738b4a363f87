/*
 * Loads one language's key/value strings from a JSON asset under Resources and serves them by key
 * through one shared instance. Start finds the scene's DataController and loads the French file.
 * Loading records the language code on DataController, rebuilds the dictionary and raises a ready
 * flag that callers can poll.
 */
using System.Collections.Generic;
using UnityEngine;

public class LocalizationManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; any later copy destroys its own GameObject.
    /// </summary>
    public static LocalizationManager instance;
    private DataController datacontroller;
    private Dictionary<string, string> localizedText;
    private bool isReady;
    private string missingkey = "Il manque la clé";



    void Awake()  {
        if (instance == null) {
            instance = this;
        } else if (instance != this) {
            Destroy(gameObject);
        }
    
        DontDestroyOnLoad(gameObject);  
    }

    void Start ()
    {
        // Needs a GameObject named DataController in the scene, because loading writes the
        // language code onto it.
        GameObject dataControllerObject = GameObject.Find("DataController");
        datacontroller = dataControllerObject.GetComponent<DataController>();
        LoadLocalizedText("LocalizedText_fr");
    }

    /// <summary>
    /// The two characters after the last underscore pick the language: LocalizedText_fr gives fr,
    /// and anything but en is treated as fr. Substring throws if fewer than two characters follow
    /// that underscore.
    /// </summary>
    public void LoadLocalizedText(string fileName)
    {
        //Récupère la localisation dans le fileName
        if(fileName.Substring(fileName.LastIndexOf("_") + 1 , 2)== "en"){
            datacontroller.localisation = "en";
        }else{
            datacontroller.localisation = "fr";
        }
        localizedText = new Dictionary<string, string>();
        TextAsset textAsset = Resources.Load(fileName) as TextAsset;
        //textAsset depuis Resources à partir du fileName en paramétre
        if(textAsset != null){
            //Vérifie qu'il trouve le fichier
            LocalizationData loadedData = JsonUtility.FromJson<LocalizationData>(textAsset.ToString());

            for(int i = 0; i < loadedData.items.Length; i++){
                // Keys must be unique, because Dictionary.Add throws on a repeat and ends the load
                // before isReady is set.
                localizedText.Add(loadedData.items[i].key, loadedData.items[i].value);
            }
        }
        else
        {
            //Affiche console en rouge si échec de récupération des données dans le json
            Debug.LogError("Cannot find file !!");
        }
        // The flag is raised even when the file was not found, leaving an empty dictionary.
        isReady = true;
    }

    public string GetLocalizedValue(string key)
    {
        // An unknown key returns the missingkey placeholder instead of throwing.
        string result = missingkey;
        //Vérifie si la clé existe
        if(localizedText.ContainsKey(key)){
            result = localizedText[key];
        }
        return result;
    }

    public bool GetIsReady(){
        return isReady;
    }
}
