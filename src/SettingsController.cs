/*
 * Runs the settings screen: Awake fills the resolution dropdown from Screen.resolutions, selects
 * the entry matching the current resolution and syncs the fullscreen toggle. Start sets the
 * SoundManager music volume from the stored value or 1. The public methods apply fullscreen and
 * the chosen resolution, save both in encrypted prefs, and load Menu or Options asynchronously
 * under a localized progress label.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
public class SettingsController : MonoBehaviour
{
    DataController datacontroller;

    public TMP_Dropdown resolutionDropdown;

    Resolution[] resolutions;

    public Toggle fullScreenToggle;

    public Image progressBar;
    public Text progressText;

    AudioSource shipSound;
    void Awake()
    {
        GameObject findDataController = GameObject.Find("DataController");
        datacontroller = findDataController.GetComponent<DataController>();

        resolutionDropdown.ClearOptions();

        List<string> options = new List<string>();
        resolutions = Screen.resolutions;

        // Stays 0 if no listed mode matches the current size, so the first entry is shown.
        int currentResolutionIndex = 0;

        for (int i = 0; i < resolutions.Length; i++)
        {
            string option = resolutions[i].width + " x " + resolutions[i].height;
            options.Add(option);

            // If several modes share that size, for example at different refresh rates, the loop
            // keeps the last one.
            if(resolutions[i].width == Screen.currentResolution.width)
            {
                if(resolutions[i].height == Screen.currentResolution.height)
                {
                    currentResolutionIndex = i;
                }
            }
        }

        resolutionDropdown.AddOptions(options);
        resolutionDropdown.RefreshShownValue();

        // Set after AddOptions so the index points into the filled list.
        resolutionDropdown.value = currentResolutionIndex;

        fullScreenToggle.isOn = Screen.fullScreen;
    }
    private void Start()
    {
        if (PlayerPrefs.HasKey("Volume"))
        {
            var music = GameObject.Find("SoundManager").GetComponent<AudioSource>();
            
            music.volume = EncryptedPlayerPrefs.GetFloat("Volume");
        }
        else
        {
            var music = GameObject.Find("SoundManager").GetComponent<AudioSource>();
            music.volume = 1f;
        }
    }
    public void SetFullscreen()
    {
        Screen.fullScreen = fullScreenToggle.isOn;
    }

    public void SetResolution()
    {
        // The dropdown index maps straight into resolutions because options were added in the same
        // order.
        Resolution resolution = resolutions[resolutionDropdown.value];
        Screen.SetResolution(resolution.width, resolution.height, Screen.fullScreen);
    }

    public void SaveSettings()
    {
        // Stored as "width,height", the form DataController and OptionsController read back.
        // Fullscreen is stored as 0 or 1.
        EncryptedPlayerPrefs.SetString("ResolutionPreference", resolutions[resolutionDropdown.value].width + "," + resolutions[resolutionDropdown.value].height);
        EncryptedPlayerPrefs.SetInt("FullscreenPreference", System.Convert.ToInt32(Screen.fullScreen));
    }

    public void BackButton()
    {
        StartCoroutine(LoadGameScene("Menu"));
        
    }

    public void StartGame()
    {
        if (datacontroller.onAir)
        {
            shipSound.volume = 0;
        }
        // Disabling Apply stops a second press from starting another load.
        GameObject.Find("ApplyButton").GetComponent<Button>().interactable = false;
        StartCoroutine(LoadGameScene("Options"));
    }

    IEnumerator LoadGameScene(string namescene)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(namescene);
        while (!operation.isDone)
        {
            // Progress 0..0.9 becomes 0..1.
            var progress = Mathf.Clamp01(operation.progress/0.9f);
            progressBar.fillAmount = progress;

            // Only the value "fr" gives the French label; any other localisation shows English.
            if (datacontroller.localisation == "fr")
            {
                progressText.text = "CHARGEMENT...";
            }
            else
            {
                progressText.text = "LOADING...";
            }
            yield return null;
        }
    }
}
