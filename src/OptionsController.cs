/*
 * Runs the options screen. Start reads the saved volume, life, hack and time levels, board choice,
 * resolution and fullscreen settings through EncryptedPlayerPrefs, copies them into the shared
 * DataController and the UI, and applies the saved screen mode. While the screen is open, the
 * slider callbacks update their labels and the DataController fields and refresh the bonus-points
 * preview through afficheNiveaux. StartGame writes the current values back and loads the next
 * scene through LoadGameScene, which drives the progress bar. Awake has to find the DataController
 * before Start and the callbacks use it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class OptionsController : MonoBehaviour
{
    /// <summary>
    /// Shared game-state component found by GameObject name in Awake. Every level setter and the
    /// bonus preview read and write its fields.
    /// </summary>
    DataController datacontroller;

    /// <summary>
    /// The UI references below are public so they can be assigned in the Inspector. Each Slider has
    /// a matching TextMeshProUGUI label that the OnChange handlers rewrite.
    /// </summary>
    public Slider lifeLevelSlider;
    public TextMeshProUGUI lifeLevelAff;
    public Slider hackLevelSlider;
    public TextMeshProUGUI hackLevelAff;
    public Slider timeLevelSlider;
    public TextMeshProUGUI timeLevelAff;
    public Slider PlateauSlider;
    public TextMeshProUGUI PlateauAff;
    /// <summary>
    /// Image whose material PlateauOnChange swaps to preview the selected board.
    /// </summary>
    public Image plateau; 

    public Image progressBar;
    public Text progressText;
    AudioSource shipSound;
    public TextMeshProUGUI pointsBonus;
    /// <summary>
    /// These hold the three parts of the bonus. afficheNiveaux recomputes them on every call and
    /// sums them into pointsBonus.
    /// </summary>
    int life;
    int hack;
    int time;

    public TMP_Dropdown resolutionDropdown;
    /// <summary>
    /// Deduplicated width/height list built in Start. Its index order matches the dropdown options,
    /// so resolutionDropdown.value indexes straight into it.
    /// </summary>
    Resolution[] resolutions;
    public Toggle fullScreenToggle;

    /// <summary>
    /// Awake runs before Start, so datacontroller is set before Start needs it. If no object named
    /// "DataController" exists, Find returns null and the GetComponent call throws.
    /// </summary>
    void Awake()
    {
        GameObject dataControllerObject = GameObject.Find("DataController");
        datacontroller = dataControllerObject.GetComponent<DataController>();
    }

    // Start is called before the first frame update
    void Start() 
    {
        // Presence is tested on the plain PlayerPrefs key, and the value is read with
        // EncryptedPlayerPrefs. With no saved volume the music plays at full volume, 1.
        if (PlayerPrefs.HasKey("Volume"))
        {
            GameObject.Find("SoundManager").GetComponent<AudioSource>().volume = EncryptedPlayerPrefs.GetFloat("Volume");
        }
        else
        {
            GameObject.Find("SoundManager").GetComponent<AudioSource>().volume = 1f;
        }

        // The level assignments below run after Initialisation, so they take precedence over
        // anything it sets in these fields.
        datacontroller.Initialisation();

        // LifeLevel and cristauxCount always get the same number. A saved value from 1 to 7 picks
        // its own label, and any other value falls through to level 7.
        if (EncryptedPlayerPrefs.GetInt("LifeLevel") == 1)
        {
            lifeLevelAff.text = "1 : I Am Death Incarnate!";
            datacontroller.LifeLevel = datacontroller.cristauxCount = 1;
        }
        else if (EncryptedPlayerPrefs.GetInt("LifeLevel") == 2)
        {
            lifeLevelAff.text = "2 : Extra Crispy";
            datacontroller.LifeLevel = datacontroller.cristauxCount = 2;
        }
        else if (EncryptedPlayerPrefs.GetInt("LifeLevel") == 3)
        {
            lifeLevelAff.text = "3 : Hotshot";
            datacontroller.LifeLevel = datacontroller.cristauxCount = 3;
        }
        else if (EncryptedPlayerPrefs.GetInt("LifeLevel") == 4)
        {
            lifeLevelAff.text = "4 : I Have No Fear";
            datacontroller.LifeLevel = datacontroller.cristauxCount = 4;
        }
        else if (EncryptedPlayerPrefs.GetInt("LifeLevel") == 5)
        {
            lifeLevelAff.text = "5 : Let's Rock";
            datacontroller.LifeLevel = datacontroller.cristauxCount = 5;
        }
        else if (EncryptedPlayerPrefs.GetInt("LifeLevel") == 6)
        {
            lifeLevelAff.text = "6 : Which Part Is The Trigger?";
            datacontroller.LifeLevel = datacontroller.cristauxCount = 6;
        }
        else if (EncryptedPlayerPrefs.GetInt("LifeLevel") == 7)
        {
            lifeLevelAff.text = "7 : I'm Too Young To Die";
            datacontroller.LifeLevel = datacontroller.cristauxCount = 7;
        }
        else
        {
            lifeLevelAff.text = "7 : I'm Too Young To Die";
            datacontroller.LifeLevel = datacontroller.cristauxCount = 7;
        }
        
        // Hack levels range from 0 to 6, with HackLevel and hackNb kept equal. An out-of-range
        // saved value becomes 6.
        if (EncryptedPlayerPrefs.GetInt("HackLevel") == 0)
        {
            hackLevelAff.text = "0 : Metal Bug";
            datacontroller.HackLevel = datacontroller.hackNb = 0;
        }
        else if (EncryptedPlayerPrefs.GetInt("HackLevel") == 1)
        {
            hackLevelAff.text = "1 : Another Password";
            datacontroller.HackLevel = datacontroller.hackNb = 1;
        }
        else if (EncryptedPlayerPrefs.GetInt("HackLevel") == 2)
        {
            hackLevelAff.text = "2 : R-tip";
            datacontroller.HackLevel = datacontroller.hackNb = 2;
        }
        else if (EncryptedPlayerPrefs.GetInt("HackLevel") == 3)
        {
            hackLevelAff.text = "3 : Poke-Man";
            datacontroller.HackLevel = datacontroller.hackNb = 3;
        }
        else if (EncryptedPlayerPrefs.GetInt("HackLevel") == 4)
        {
            hackLevelAff.text = "4 : Manic Trainer";
            datacontroller.HackLevel = datacontroller.hackNb = 4;
        }
        else if (EncryptedPlayerPrefs.GetInt("HackLevel") == 5)
        {
            hackLevelAff.text = "5 : Crackaimura";
            datacontroller.HackLevel = datacontroller.hackNb = 5;
        }
        else if (EncryptedPlayerPrefs.GetInt("HackLevel") == 6)
        {
            hackLevelAff.text = "6 : Shadow Of The Cheat";
            datacontroller.HackLevel = datacontroller.hackNb = 6;
        }
        else
        {
            hackLevelAff.text = "6 : Shadow Of The Cheat";
            datacontroller.HackLevel = datacontroller.hackNb = 6;
        }

        // timeAnswer is one more than the seconds shown; for example, level 2 shows "45s" and
        // stores 46. Level 6 and any out-of-range value store 0 with the "oo" label.
        if (EncryptedPlayerPrefs.GetInt("TimeLevel") == 1)
        {
            timeLevelAff.text = "30s : Speedrun";
            datacontroller.timeAnswer = 31;
            datacontroller.TimeLevel = 1;
        }
        else if (EncryptedPlayerPrefs.GetInt("TimeLevel") == 2)
        {
            timeLevelAff.text = "45s : Hurry Up!";
            datacontroller.timeAnswer = 46;
            datacontroller.TimeLevel = 2;
        }
        else if (EncryptedPlayerPrefs.GetInt("TimeLevel") == 3)
        {
            timeLevelAff.text = "60s : Time Attack";
            datacontroller.timeAnswer = 61;
            datacontroller.TimeLevel = 3;
        }
        else if (EncryptedPlayerPrefs.GetInt("TimeLevel") == 4)
        {
            timeLevelAff.text = "75s : Extend";
            datacontroller.timeAnswer = 76;
            datacontroller.TimeLevel = 4;
        }
        else if (EncryptedPlayerPrefs.GetInt("TimeLevel") == 5)
        {
            timeLevelAff.text = "90s : Loading Please Wait...";
            datacontroller.timeAnswer = 91;
            datacontroller.TimeLevel = 5;
        }
        else if (EncryptedPlayerPrefs.GetInt("TimeLevel") == 6)
        {
            timeLevelAff.text = "oo : Pause :)";
            datacontroller.timeAnswer = 0;
            datacontroller.TimeLevel = 6;
        }
        else
        {
            timeLevelAff.text = "oo : Pause :)";
            datacontroller.timeAnswer = 0;
            datacontroller.TimeLevel = 6;
        }
        // Computes the bonus from the DataController levels just set, before the sliders
        // themselves are moved.
        afficheNiveaux();

        // The volume sliders default to 1 when no value is saved, matching the default applied to
        // the SoundManager above.
        if (PlayerPrefs.HasKey("Volume"))
        {
            GameObject.Find("Slider Volume").GetComponent<Slider>().value = EncryptedPlayerPrefs.GetFloat("Volume");
        }
        else
        {
            GameObject.Find("Slider Volume").GetComponent<Slider>().value = 1f;
        }

        if (PlayerPrefs.HasKey("VolumeFX"))
        {
            GameObject.Find("Slider VolumeFX").GetComponent<Slider>().value = EncryptedPlayerPrefs.GetFloat("VolumeFX");
        }
        else
        {
            GameObject.Find("Slider VolumeFX").GetComponent<Slider>().value = 1f;
        }

        // Assigning Slider.value raises the slider's onValueChanged event when the value actually
        // changes. A slider is only moved when its key exists; otherwise it keeps its scene value.
        if (PlayerPrefs.HasKey("LifeLevel"))
        {
            lifeLevelSlider.value = EncryptedPlayerPrefs.GetInt("LifeLevel");
        }
        if (PlayerPrefs.HasKey("HackLevel"))
        {
            hackLevelSlider.value = EncryptedPlayerPrefs.GetInt("HackLevel");
        }
        if (PlayerPrefs.HasKey("TimeLevel"))
        {
            timeLevelSlider.value = EncryptedPlayerPrefs.GetInt("TimeLevel");
        }

        // A saved board index also becomes DataController.encours. Without one, the slider follows
        // whatever encours already holds.
        if (PlayerPrefs.HasKey("Plateau"))
        {
            PlateauSlider.value = EncryptedPlayerPrefs.GetInt("Plateau");
            datacontroller.encours = EncryptedPlayerPrefs.GetInt("Plateau");
        }
        else
        {
            PlateauSlider.value = datacontroller.encours;
        }

        // encours must be a valid index into datacontroller.plateau, since the label takes that
        // material's name.
        PlateauAff.text = datacontroller.plateau[datacontroller.encours].name;

        resolutionDropdown.ClearOptions();
        List<string> options = new List<string>();

        // Screen.resolutions can list the same size at several refresh rates. Copying only width
        // and height before Distinct merges them, so 1920x1080 at 60 and 144 Hz becomes one entry.
        resolutions = Screen.resolutions.Select(resolutionInit => new Resolution { width = resolutionInit.width, height = resolutionInit.height }).Distinct().ToArray();

        int currentResolutionIndex = 0;

        string[] splitArray;

        // The preference is stored as "width,height", for example "1280,720", and split into two
        // strings. Without it the default is 1024 x 768.
        if (PlayerPrefs.HasKey("ResolutionPreference"))
        {
            splitArray = EncryptedPlayerPrefs.GetString("ResolutionPreference").Split(',');
        }
        else
        {
            splitArray = new string[2] { "1024", "768" };
        }

        // Fullscreen is stored as an int: 0 reads as false and any other value as true. With no
        // saved key the game goes fullscreen.
        if (PlayerPrefs.HasKey("FullscreenPreference"))
        {
            Screen.fullScreen = Convert.ToBoolean(EncryptedPlayerPrefs.GetInt("FullscreenPreference"));
        }
        else
        {
            Screen.fullScreen = true;
        }
        // The saved size is applied before the dropdown is built. Convert.ToInt32 throws on a part
        // that isn't numeric.
        Screen.SetResolution(Convert.ToInt32(splitArray[0]), Convert.ToInt32(splitArray[1]), Screen.fullScreen);

        // Options are added in the same order as resolutions, keeping dropdown index and array
        // index equal. The saved size is matched as strings ("1280" against 1280.ToString()). With
        // no match the dropdown shows entry 0.
        for (int i = 0; i < resolutions.Length; i++)
        {
            string option = resolutions[i].width + " x " + resolutions[i].height;
            options.Add(option);

            if (splitArray[0] == resolutions[i].width.ToString())
            {
                if (splitArray[1] == resolutions[i].height.ToString())
                {
                    currentResolutionIndex = i;
                }
            }
        }
        resolutionDropdown.AddOptions(options);
        resolutionDropdown.RefreshShownValue();
        resolutionDropdown.value = currentResolutionIndex;

        // The toggle reflects the screen state just applied, so SetFullscreen starts from a
        // consistent value.
        fullScreenToggle.isOn = Screen.fullScreen;
    }
    /// <summary>
    /// Called from the toggle; it applies the toggle state directly without saving. Saving happens
    /// in StartGame.
    /// </summary>
    public void SetFullscreen()
    {
        Screen.fullScreen = fullScreenToggle.isOn;
    }

    /// <summary>
    /// Relies on Start having filled resolutions in dropdown order. Keeps the current fullscreen
    /// state.
    /// </summary>
    public void SetResolution()
    {
        Resolution resolution = resolutions[resolutionDropdown.value];
        Screen.SetResolution(resolution.width, resolution.height, Screen.fullScreen);
    }
    /// <summary>
    /// Disables the start button so it can't start a second load while the Options scene loads.
    /// Find returns null if no object has that name.
    /// </summary>
    public void Option()
    {
        GameObject.Find("StartGameButton").GetComponent<Button>().interactable = false;
        StartCoroutine(LoadGameScene("Options"));
    }

    /// <summary>
    /// Returns to the Menu scene without saving anything changed here.
    /// </summary>
    public void BackButton()
    {
        StartCoroutine(LoadGameScene("Menu"));
    }

    /// <summary>
    /// Saves every setting on the screen, then loads the Choice scene.
    /// </summary>
    public void StartGame()
    {
        EncryptedPlayerPrefs.SetFloat("Volume", GameObject.Find("SoundManager").GetComponent<AudioSource>().volume);

        // The slider values are read again here, so what is saved always matches the sliders even
        // if a callback was missed. The float values are truncated to int.
        datacontroller.LifeLevel = (int)lifeLevelSlider.value;
        datacontroller.HackLevel = datacontroller.hackNb = (int)hackLevelSlider.value;
        datacontroller.TimeLevel = (int)timeLevelSlider.value;
        EncryptedPlayerPrefs.SetInt("LifeLevel", datacontroller.LifeLevel);
        EncryptedPlayerPrefs.SetInt("HackLevel", datacontroller.hackNb);
        EncryptedPlayerPrefs.SetInt("TimeLevel", datacontroller.TimeLevel);
        EncryptedPlayerPrefs.SetInt("Plateau", datacontroller.encours);
        // Written as "width,height", the same format Start splits on ','.
        EncryptedPlayerPrefs.SetString("ResolutionPreference", resolutions[resolutionDropdown.value].width + "," + resolutions[resolutionDropdown.value].height);
        // Stored as 1 or 0, which Start turns back into a bool with Convert.ToBoolean.
        EncryptedPlayerPrefs.SetInt("FullscreenPreference", Convert.ToInt32(Screen.fullScreen));

        // Mutes shipSound only while DataController.onAir is set.
        if (datacontroller.onAir)
        {
            shipSound.volume = 0f;
        }
        // Blocks a second click on ApplyButton while the scene loads.
        GameObject.Find("ApplyButton").GetComponent<Button>().interactable = false;
        StartCoroutine(LoadGameScene("Choice"));
    }

    /// <summary>
    /// Loads a scene asynchronously and updates the bar and label once per frame until the load is
    /// done.
    /// </summary>
    private IEnumerator LoadGameScene(string namescene)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(namescene);

        while(!operation.isDone)
        {
            // LoadSceneAsync progress stops at 0.9 until the scene activates, so dividing by 0.9
            // rescales it to 0–1; for example, 0.45 gives 0.5. Clamp01 keeps the result within 1.
            float progress = Mathf.Clamp01(operation.progress / 0.9f);

            progressBar.fillAmount = progress;

            // The label is French only when localisation is exactly "fr"; every other value shows
            // English.
            if (datacontroller.localisation == "fr")
            {
                progressText.text = "CHARGEMENT...";
            }
            else
            {
                progressText.text = "LOADING...";
            }


            // Yields one frame per pass so the bar can redraw while loading continues.
            yield return null;
        }
    }

    /// <summary>
    /// Uses the same value-to-label mapping as Start, but reads the live slider value, truncated to
    /// int. Anything outside 1–7 is treated as 7.
    /// </summary>
    public void LifeLevelOnChange()
    {
        int value = (int)lifeLevelSlider.value;
        if (value == 1)
        {
            lifeLevelAff.text = "1 : I Am Death Incarnate!";
            datacontroller.LifeLevel = datacontroller.cristauxCount = 1;
        }
        else if (value == 2)
        {
            lifeLevelAff.text = "2 : Extra Crispy";
            datacontroller.LifeLevel = datacontroller.cristauxCount = 2;
        }
        else if (value == 3)
        {
            lifeLevelAff.text = "3 : Hotshot";
            datacontroller.LifeLevel = datacontroller.cristauxCount = 3;
        }
        else if (value == 4)
        {
            lifeLevelAff.text = "4 : I Have No Fear";
            datacontroller.LifeLevel = datacontroller.cristauxCount = 4;
        }
        else if (value == 5)
        {
            lifeLevelAff.text = "5 : Let's Rock";
            datacontroller.LifeLevel = datacontroller.cristauxCount = 5;
        }
        else if (value == 6)
        {
            lifeLevelAff.text = "6 : Which Part Is The Trigger?";
            datacontroller.LifeLevel = datacontroller.cristauxCount = 6;
        }
        else if (value == 7)
        {
            lifeLevelAff.text = "7 : I'm Too Young To Die";
            datacontroller.LifeLevel = datacontroller.cristauxCount = 7;
        }
        else
        {
            lifeLevelAff.text = "7 : I'm Too Young To Die";
            datacontroller.LifeLevel = datacontroller.cristauxCount = 7;
        }
        afficheNiveaux();
    }

    /// <summary>
    /// Mirrors the hack mapping in Start: 0–6 map to themselves, and any other value becomes 6.
    /// </summary>
    public void HackLevelOnChange()
    {
        int value = (int)hackLevelSlider.value;
        if (value == 0)
        {
            hackLevelAff.text = "0 : Metal Bug";
            datacontroller.HackLevel = datacontroller.hackNb = 0;
        }
        else if (value == 1)
        {
            hackLevelAff.text = "1 : Another Password";
            datacontroller.HackLevel = datacontroller.hackNb = 1;
        }
        else if (value == 2)
        {
            hackLevelAff.text = "2 : R-tip";
            datacontroller.HackLevel = datacontroller.hackNb = 2;
        }
        else if (value == 3)
        {
            hackLevelAff.text = "3 : Poke-Man";
            datacontroller.HackLevel = datacontroller.hackNb = 3;
        }
        else if (value == 4)
        {
            hackLevelAff.text = "4 : Manic Trainer";
            datacontroller.HackLevel = datacontroller.hackNb = 4;
        }
        else if (value == 5)
        {
            hackLevelAff.text = "5 : Crackaimura";
            datacontroller.HackLevel = datacontroller.hackNb = 5;
        }
        else if (value == 6)
        {
            hackLevelAff.text = "6 : Shadow Of The Cheat";
            datacontroller.HackLevel = datacontroller.hackNb = 6;
        }
        else
        {
            hackLevelAff.text = "6 : Shadow Of The Cheat";
            datacontroller.HackLevel = datacontroller.hackNb = 6;
        }
        afficheNiveaux();
    }

    /// <summary>
    /// Mirrors the time mapping in Start; level 3, for example, sets timeAnswer to 61. Anything
    /// other than 1–5 gives the untimed setting, 0.
    /// </summary>
    public void TimeLevelOnChange()
    {
        int value = (int)timeLevelSlider.value;
        if (value == 1)
        {
            timeLevelAff.text = "30s : Speedrun";
            datacontroller.timeAnswer = 31;
            datacontroller.TimeLevel = 1;
        }
        else if (value == 2)
        {
            timeLevelAff.text = "45s : Hurry Up!";
            datacontroller.timeAnswer = 46;
            datacontroller.TimeLevel = 2;
        }
        else if (value == 3)
        {
            timeLevelAff.text = "60s : Time Attack";
            datacontroller.timeAnswer = 61;
            datacontroller.TimeLevel = 3;
        }
        else if (value == 4)
        {
            timeLevelAff.text = "75s : Extend";
            datacontroller.timeAnswer = 76;
            datacontroller.TimeLevel = 4;
        }
        else if (value == 5)
        {
            timeLevelAff.text = "90s : Loading Please Wait...";
            datacontroller.timeAnswer = 91;
            datacontroller.TimeLevel = 5;
        }
        else if (value == 6)
        {
            timeLevelAff.text = "oo : Pause :)";
            datacontroller.timeAnswer = 0;
            datacontroller.TimeLevel = 6;
        }
        else
        {
            timeLevelAff.text = "oo : Pause :)";
            datacontroller.timeAnswer = 0;
            datacontroller.TimeLevel = 6;
        }
        afficheNiveaux();
    }

    /// <summary>
    /// Maps 0–3 to the matching board and falls back to 0 for anything else. datacontroller.plateau
    /// therefore needs at least four entries for the slider's top value.
    /// </summary>
    public void PlateauOnChange()
    {
        int value = (int)PlateauSlider.value;
        if (value == 0)
        {
            PlateauAff.text = datacontroller.plateau[0].name;
            // Shows the chosen board material on the preview image, which Start doesn't set.
            plateau.material = datacontroller.plateau[0];
            datacontroller.encours = 0;
        }
        else if (value == 1)
        {
            PlateauAff.text = datacontroller.plateau[1].name;
            plateau.material = datacontroller.plateau[1];
            datacontroller.encours = 1;
        }
        else if (value == 2)
        {
            PlateauAff.text = datacontroller.plateau[2].name;
            plateau.material = datacontroller.plateau[2];
            datacontroller.encours = 2;
        }
        else if (value == 3)
        {
            PlateauAff.text = datacontroller.plateau[3].name;
            plateau.material = datacontroller.plateau[3];
            datacontroller.encours = 3;
        }
        else
        {
            PlateauAff.text = datacontroller.plateau[0].name;
            plateau.material = datacontroller.plateau[0];
            datacontroller.encours = 0;
        }
    }

    /// <summary>
    /// Converts the current DataController levels into the bonus-points preview. Lower life, hack
    /// and time settings earn more points.
    /// </summary>
    public void afficheNiveaux()
    {
        //configuration des niveaux affichés en temps réel au bonus de points

        //pour 160 Points Bonus max, vie 4 max au lieu de 7
        if (datacontroller.LifeLevel == 1)
        {
            // Drops 40 points per level, from 160 at level 1 to 40 at level 4. Level 5 and above
            // give nothing.
            life = 160;
        }
        else if (datacontroller.LifeLevel == 2)
        {
            life = 120; 
        }
        else if (datacontroller.LifeLevel == 3)
        {
            life = 80;
        }
        else if (datacontroller.LifeLevel == 4)
        {
            life = 40;
        }
        else
        {
            life = 0;
        }

        // Hack level 0 earns 100, level 1 earns 80 and level 2 earns 40. Levels 3 and above earn
        // nothing.
        if (datacontroller.HackLevel == 0)
        {
            hack = 100;
        }
        else if (datacontroller.HackLevel == 1)
        {
            hack = 80;
        }
        else if (datacontroller.HackLevel == 2)
        {
            hack = 40;
        }
        else
        {
            hack = 0;
        }

        // Drops 10 points per level, from 40 at level 1 to 10 at level 4. Levels 5 and 6 give
        // nothing.
        if (datacontroller.TimeLevel == 1)
        {
            time = 40;
        }
        else if (datacontroller.TimeLevel == 2)
        {
            time = 30;
        }
        else if (datacontroller.TimeLevel == 3)
        {
            time = 20;
        }
        else if (datacontroller.TimeLevel == 4)
        {
            time = 10;
        }
        else
        {
            time = 0;
        }

        // The maximum is 160 + 100 + 40 = 300. The "000" format pads to three digits: life 3, hack
        // 1 and time 2 give 80 + 80 + 30, shown as "190", and a zero total shows "000".
        pointsBonus.text = "Points Bonus : " + (life + hack + time).ToString("000");
    } 
}
