/*
 * Spawns the chosen car and a camera when a level starts, unless an object tagged Player already
 * exists. It then gives InputSystem the vehicle controller found in the scene. The car prefab
 * index comes from the CarID preference and the spawn transform from SpawnPointNo, and both
 * default to 0.
 */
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

            int spawn_point_no = PlayerPrefs.GetInt("SpawnPointNo", 0);


            if (spawn_point_no == 0)
            {
                Instantiate(InputSystem.instance.Car[PlayerPrefs.GetInt("CarID", 0)], SpawnPoint[0].position, SpawnPoint[0].rotation);

                Instantiate(InputSystem.instance.MainCamera);
            }
            else
            {
                // For any saved spawn point other than 0, that point's own object is hidden before
                // the car is placed on it.
                SpawnPoint[spawn_point_no].gameObject.SetActive(false);

                Instantiate(InputSystem.instance.Car[PlayerPrefs.GetInt("CarID", 0)], SpawnPoint[spawn_point_no].position, SpawnPoint[spawn_point_no].rotation);
                Instantiate(InputSystem.instance.MainCamera);
            }
        }

        // This runs whether or not a car was spawned, so a Player already in the scene still gets
        // linked.
        InputSystem.instance.controller = FindObjectOfType<VehicleController2017>();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
