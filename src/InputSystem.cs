using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level scene's input and HUD holder: it clears what the last run left behind when a level
/// starts, and hands the player's input to the car every frame.
/// </summary>
public class InputSystem : MonoBehaviour
{
    public static InputSystem instance { get; set; }

    public GameObject[] Car;
    public GameObject MainCamera;
    public VehicleController2017 controller;
    public GameObject star_discription;
    public AudioSource bg_sound;
    public AudioSource coin_collect_sound;
    public Text Collect_Coin;
    public int[] coins_par_levels;
    public GameObject lavel_complete_panel;
    public GameObject game_complete_panel;
    public GameObject top_panel_control;
    public GameObject mobileControlls;
    public bool up_arrow_flag;
    public Image level_comp_ad_img;
    public Image game_comp_ad_img;

    void Awake()
    {
        instance = this;
        PlayerPrefs.SetInt("levelcomplete", 0);
        PlayerPrefs.SetInt("time_stop", 0);
        PlayerPrefs.SetInt("gameStart", 0);
        PlayerPrefs.SetInt("Collected_coin", 0);
        PlayerPrefs.SetInt("car_crash_sound", 0);
        Collect_Coin.text = "0";
        if (PlayerPrefs.GetInt("Music", 0) == 0)
        {
            bg_sound.Play();
        }
    }

    void Update()
    {
        if (controller)
        {
            float motor = up_arrow_flag ? 1 : Input.GetAxis("Vertical");
            controller.Move(motor, Input.GetAxis("Horizontal"), Input.GetAxis("Jump") != 0);
        }
    }
}
