/*
 * Spins a UI element around its screen-facing axis at 100 degrees per second, scaled by frame
 * time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class STarRotation1 : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        this.gameObject.GetComponent<RectTransform>().Rotate(0, 0, -100 * Time.deltaTime);
    }
}
