/*
 * Runs the splash screen. It starts the Firebase dependency check, waits four seconds, resets the
 * Gift flag, records Splash as the last scene and then loads Garage asynchronously.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour
{
    public static Splash instance
    {
        get;set;
    }
    IEnumerator Start()
    {
        instance = this;
        // The check is not awaited by this coroutine. Its result is saved as FireBase_Avail, 1
        // when dependencies are available and 0 otherwise, whenever the check completes.
        Firebase.FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task =>
        {
            var dependencyStatus = task.Result;
            if (dependencyStatus == Firebase.DependencyStatus.Available)
            {
                PlayerPrefs.SetInt("FireBase_Avail", 1);
                print("Firebase Available ------ > avail ");
            }
            else
            {
                print("Firebase not Available ------ > not avail");
                // Firebase Unable to load all dependencies (like missing Google Play Services on Android)
                // Continue to operate with reduced levels of integration.
                PlayerPrefs.SetInt("FireBase_Avail", 0);
                Debug.LogError(String.Format(
                  "Could not resolve all Firebase dependencies: {0}", dependencyStatus));
            }
            return;
        });
        // The delay is fixed, so the scene change follows after four seconds whether or not the
        // Firebase check has finished.
        yield return new WaitForSeconds(4f);

        PlayerPrefs.SetInt("Gift", 0);
        PlayerPrefs.SetString("scene_name","Splash");

        SceneManager.LoadSceneAsync("Garage");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
