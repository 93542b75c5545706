/*
 * Draws the level-select list from saved progress. For each of the ten entries under Levels, it
 * hides the lock icon if the level is unlocked and chooses which of four star displays is shown.
 * Level 0's lock flag is written as unlocked before the loop runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SelectLevel : MonoBehaviour
{
    public GameObject Levels;

    // Start is called before the first frame update
    void Start()
    {

        // Written on every start, so the first level never shows as locked.
        PlayerPrefs.SetInt("LockLevelID0", 0);
        for (int i = 0; i < 10; i++)
        {
            // A missing LockLevelID key defaults to 1, meaning locked, so only levels explicitly
            // set to 0 get their tint reset and their lock icon (child 2) hidden.
            if (PlayerPrefs.GetInt("LockLevelID" + i, 1) == 0)
            {
                Levels.transform.GetChild(i).GetComponent<Image>().color = new Color(255, 255, 255, 255);
                Levels.transform.GetChild(i).GetChild(2).gameObject.SetActive(false);
            }

            // LevelStr holds a level's star result from 1 to 3, and exactly one of the four
            // children under child 1 is shown. Example: LevelStr4 = 2 shows child 1 of entry 4's
            // star group and hides children 0, 2 and 3.
            if (PlayerPrefs.GetInt("LevelStr"+i, 0) != 0)
            {
                if (PlayerPrefs.GetInt("LevelStr" + i) == 1)
                {
                    Levels.transform.GetChild(i).GetChild(1).GetChild(3).gameObject.SetActive(false);
                    Levels.transform.GetChild(i).GetChild(1).GetChild(2).gameObject.SetActive(true);
                    Levels.transform.GetChild(i).GetChild(1).GetChild(1).gameObject.SetActive(false);
                    Levels.transform.GetChild(i).GetChild(1).GetChild(0).gameObject.SetActive(false);
                }
                else     if (PlayerPrefs.GetInt("LevelStr" + i) == 2)
                {
                    Levels.transform.GetChild(i).GetChild(1).GetChild(3).gameObject.SetActive(false);
                    Levels.transform.GetChild(i).GetChild(1).GetChild(2).gameObject.SetActive(false);
                    Levels.transform.GetChild(i).GetChild(1).GetChild(1).gameObject.SetActive(true);
                    Levels.transform.GetChild(i).GetChild(1).GetChild(0).gameObject.SetActive(false);
                }
                   else     if (PlayerPrefs.GetInt("LevelStr" + i) == 3)
                {
                    Levels.transform.GetChild(i).GetChild(1).GetChild(3).gameObject.SetActive(false);
                    Levels.transform.GetChild(i).GetChild(1).GetChild(2).gameObject.SetActive(false);
                    Levels.transform.GetChild(i).GetChild(1).GetChild(1).gameObject.SetActive(false);
                    Levels.transform.GetChild(i).GetChild(1).GetChild(0).gameObject.SetActive(true);
                }
            }
            else if (PlayerPrefs.GetInt("UnlockAllLevels", 0) == 1)
            {
                Levels.transform.GetChild(i).GetChild(1).GetChild(3).gameObject.SetActive(true);
                Levels.transform.GetChild(i).GetChild(1).GetChild(2).gameObject.SetActive(false);
                Levels.transform.GetChild(i).GetChild(1).GetChild(1).gameObject.SetActive(false);
                Levels.transform.GetChild(i).GetChild(1).GetChild(0).gameObject.SetActive(false);
            }

         
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
}
