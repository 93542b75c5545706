/*
 * On start, creates one copy each of the two assigned canvas prefabs.
 */
using UnityEngine;

public class OpenGarage : MonoBehaviour
{
    public GameObject MainCanvas;
    public GameObject lavelcanvas;
    void Start()
    {
        Instantiate(MainCanvas);
        Instantiate(lavelcanvas);
    }
}
