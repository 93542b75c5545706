/*
 * Toggles pause during a level. The first Pause call freezes time, shows the pause panel and stops
 * audio according to saved settings, and the next call resumes everything. A Music or Sound
 * preference of 0 means that audio is on. sound_on_off_btn_click flips Music and keeps the panel's
 * sound icon in step. Other scripts reach this object through the static instance set in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PauseMan : MonoBehaviour
{
    /// <summary>
    /// Set in Start. Until then, Pause still shows the offline ad but does not freeze time.
    /// </summary>
    private bool started;
    public GameObject mobileControlls;
    public GameObject btnPause;
    public static PauseMan instance
    {
        get;set;
    }
    // Start is called before the first frame update
    void Start()
    {
        instance =this;
        started = true;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Index 0 is shown while Music is 0, and index 1 otherwise.
    /// </summary>
    public Sprite[] sound_on_off_sprite;
    public Image adImage;

    public void Pause()
    {
            // A nonzero time_stop preference, or a visible star_discription panel, makes the whole
            // call do nothing.
            if (PlayerPrefs.GetInt("time_stop", 0) == 0)
            {
                if (!InputSystem.instance.star_discription.activeSelf)
                {
                    // A time scale of 1 means the game is running, so this branch pauses. Any
                    // other value takes the resume branch, which resets the scale to 1.
                    if (Time.timeScale == 1)
                    {
                        Show_ofline_ads_landscap.instance.ShowOfflineAds(adImage);
                        if (started)
                        {
                            btnPause.SetActive(true);
                            if (PlayerPrefs.GetInt("Music", 0) == 0)
                            {
                                // The sound icon sits at a fixed child path under btnPause, so
                                // changing the panel hierarchy breaks this lookup.
                                btnPause.transform.GetChild(0).GetChild(1).GetChild(0).GetChild(0).GetChild(2).GetComponent<Image>().sprite = sound_on_off_sprite[0];
                                InputSystem.instance.bg_sound.Stop();
                            }
                            else
                            {
                                btnPause.transform.GetChild(0).GetChild(1).GetChild(0).GetChild(0).GetChild(2).GetComponent<Image>().sprite = sound_on_off_sprite[1];
                            }

                            if (PlayerPrefs.GetInt("Sound", 0) == 0)
                            {
                                VehicleController2017.instance.car_sound.Stop();
                            }

                            // Setting the time scale to 0 is also what sends the next Pause call
                            // into the resume branch.
                            Time.timeScale = 0;
                        }
                    }
                    else
                    {
                        btnPause.SetActive(false);
                        Time.timeScale = 1;
                        if (PlayerPrefs.GetInt("Sound", 0) == 0)
                        {
                            VehicleController2017.instance.car_sound.Play();
                        }

                        if (PlayerPrefs.GetInt("Music", 0) == 0)
                        {
                            InputSystem.instance.bg_sound.Play();
                        }
                    }
                }
            }
    }

    public void sound_on_off_btn_click()
    {
        // Music 0 switches to 1 and stops the background music. Otherwise it returns to 0 without
        // starting playback, which the resume branch of Pause then does.
        if (PlayerPrefs.GetInt("Music", 0) == 0)
        {
            btnPause.transform.GetChild(0).GetChild(1).GetChild(0).GetChild(0).GetChild(2).GetComponent<Image>().sprite = sound_on_off_sprite[1];

            PlayerPrefs.SetInt("Music", 1);

            InputSystem.instance.bg_sound.Stop();
        }
        else
        {
            btnPause.transform.GetChild(0).GetChild(1).GetChild(0).GetChild(0).GetChild(2).GetComponent<Image>().sprite = sound_on_off_sprite[0];
            PlayerPrefs.SetInt("Music", 0);
        }
    }
}
