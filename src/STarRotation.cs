/*
 * Makes a collectable star spin and award one coin on its first contact with the player. Start
 * spawns two effect children under the star. OnTriggerEnter swaps them for a collect effect, adds
 * one to the saved Collected_coin count and refreshes the InputSystem counter text. One second
 * later, wait deactivates the star.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class STarRotation : MonoBehaviour
{
    public GameObject Star_partical_1;
    public GameObject Star_partical_2;
    public GameObject StarCollect_partical;

    private GameObject Star_partical_1_1;
    private GameObject Star_partical_2_2;
    private GameObject StarCollect_partical_1;

    // Start is called before the first frame update
    void Start()
    {
        // Each effect is parented to the star and its local transform is reset, so it sits on the
        // star wherever it was spawned. The second effect uses double scale.
        Star_partical_1_1 = Instantiate(Star_partical_1, new Vector3(0, 0, 0), Quaternion.identity);
        Star_partical_1_1.transform.SetParent(this.gameObject.transform);
        Star_partical_1_1.transform.localPosition = new Vector3(0, 0, 0);
        Star_partical_1_1.transform.localRotation = Quaternion.identity;
        Star_partical_1_1.transform.localScale = new Vector3(1, 1, 1);

        Star_partical_2_2 = Instantiate(Star_partical_2, new Vector3(0, 0, 0), Quaternion.identity);
        Star_partical_2_2.transform.SetParent(this.gameObject.transform);
        Star_partical_2_2.transform.localPosition = new Vector3(0, 0, 0);
        Star_partical_2_2.transform.localRotation = Quaternion.identity;
        Star_partical_2_2.transform.localScale = new Vector3(2, 2, 2);
    }

    // Update is called once per frame
    void Update()
    {
        // Spins at 100 degrees per second around the vertical axis, scaled by frame time.
        this.gameObject.GetComponent<Transform>().Rotate(0, -100 * Time.deltaTime, 0);

    }

    private void OnTriggerEnter(Collider other)
    {

        // The star's first child is hidden on the first touch, so a star counts once.
        if (other.tag == "Player" && this.gameObject.transform.GetChild(0).gameObject.activeSelf)
        {
            this.gameObject.transform.GetChild(0).gameObject.SetActive(false);
            Destroy(Star_partical_1_1);
            Destroy(Star_partical_2_2);

            StarCollect_partical_1 = Instantiate(StarCollect_partical, new Vector3(0, 0, 0), Quaternion.identity);
            StarCollect_partical_1.transform.SetParent(this.gameObject.transform);
            StarCollect_partical_1.transform.localPosition = new Vector3(0, 0, 0);
            StarCollect_partical_1.transform.localRotation = Quaternion.identity;
            StarCollect_partical_1.transform.localScale = new Vector3(1, 1, 1);

            // The collect sound plays only while the Sound preference is 0.
            if (PlayerPrefs.GetInt("Sound", 0) == 0)
            {
                InputSystem.instance.coin_collect_sound.Play();
            }
            // Collected_coin is a saved running total. For example, a stored 4 becomes 5, and the
            // counter text then shows 5.
            PlayerPrefs.SetInt("Collected_coin", PlayerPrefs.GetInt("Collected_coin", 0) + 1);

            InputSystem.instance.Collect_Coin.text = PlayerPrefs.GetInt("Collected_coin", 0).ToString();

            StartCoroutine(wait());
        }
    }

    /// <summary>
    /// Deactivating the star also hides the collect effect parented to it, so that effect shows for
    /// this one second only.
    /// </summary>
    IEnumerator wait()
    {
        yield return new WaitForSeconds(1);
        this.gameObject.SetActive(false);
    }
}
