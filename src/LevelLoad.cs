using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelLoad : MonoBehaviour
{
    public static LevelLoad instance
    {
        get;set;
    }

    public Transform[] SpawnPoint;

    void Start()
    {
        instance = this;
        if (GameObject.FindGameObjectWithTag("Player") == false)
        {
            print("SpawnPointNo--r------new----->>>" + PlayerPrefs.GetInt("SpawnPointNo", 0));

            int s = PlayerPrefs.GetInt("SpawnPointNo", 0);


            if (s == 0)
            {
                Instantiate(InputSystem.instance.Car[PlayerPrefs.GetInt("CarID", 0)], SpawnPoint[0].position, SpawnPoint[0].rotation);

                GameObject MainCamera =Instantiate(InputSystem.instance.MainCamera);
            }
            else
            {
                SpawnPoint[s].gameObject.SetActive(false);

                Instantiate(InputSystem.instance.Car[PlayerPrefs.GetInt("CarID", 0)], SpawnPoint[s].position, SpawnPoint[s].rotation);
                GameObject MainCamera = Instantiate(InputSystem.instance.MainCamera);
            }
        }

        InputSystem.instance.controller = FindObjectOfType<VehicleController2017>();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
