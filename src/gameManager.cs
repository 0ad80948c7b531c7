/*
 * Runs the main menu: volume, play and pause, options and reset. The volume is stored under the
 * sound key and applied to the AudioSource on each listed object at start and whenever the slider
 * changes. The menu and reset panels are shown and hidden by tweening their scale between zero and
 * one.
 */
using UnityEngine;
using UnityEngine.UI;

public class gameManager : MonoBehaviour
{
    public GameObject menuPanel;
    public GameObject optionsPanel;
    public GameObject resetPanel;
    public Text playButtonText;
    public Text currScore, highScore;
    public Slider soundSlider;
    bool isGame = false;
    public GameObject[] audioSources;

    // Start is called before the first frame update
    void Start()
    {
        // Defaults to full volume, 1, when nothing is saved.
        soundSlider.value = PlayerPrefs.GetFloat("sound", 1);

        foreach (GameObject obj in audioSources)
        {
            Debug.Log(obj.name);
        }
        foreach (GameObject obj in audioSources)
        {
            obj.GetComponent<AudioSource>().volume = soundSlider.value;
        }
    }

    public void OnSliderValueChanged()
    {
        PlayerPrefs.SetFloat("sound", soundSlider.value);
        foreach (GameObject obj in audioSources)
        {
            obj.GetComponent<AudioSource>().volume = soundSlider.value;
        }
    }


    public void OnPlayButtonClicked()
    {

        iTween.ScaleTo(menuPanel, Vector3.zero, 0.5f);
        playButtonText.text = "Resume";
        isGame = true;
    }

    public void OnPauseButtonClicked()
    {
        iTween.ScaleTo(menuPanel, Vector3.one, 0.5f);
        playButtonText.text = "Resume";
        isGame = true;

    }


    public void OnOptionsButtonClicked()
    {

        // Options swaps panels by activation, not by the scale tween used for play and pause.
        menuPanel.SetActive(false);
        optionsPanel.SetActive(true);
    }

    public void OnBackButtonClicked()
    {
        menuPanel.SetActive(true);
        optionsPanel.SetActive(false);
    }

    public void OnResetButtonClicked()
    {

        iTween.ScaleTo(resetPanel, Vector3.one, 0.5f);


    }

    public void OnResetYesButtonClicked()
    {
        iTween.ScaleTo(resetPanel, Vector3.zero, 0.3f);
        currScore.text = "Score: 0";
        highScore.text = "Highscore: 0";
        // DeleteAll erases every PlayerPrefs key, including the sound setting, the coin flags and
        // the no-ads flag, not just the scores.
        PlayerPrefs.DeleteAll();

    }

    public void OnResetNoButtonClicked()
    {
        iTween.ScaleTo(resetPanel, Vector3.zero, 0.3f);

    }

}
