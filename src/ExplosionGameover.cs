using UnityEngine;

/// <summary>
/// Holds the explosion point and object, and exposes the last started instance through a static
/// field.
/// </summary>
public class ExplosionGameover : MonoBehaviour
{
    public static ExplosionGameover instance { get; set; }
    public Transform explosion_point;
    public GameObject explosion_gameobject;
    // Start is called before the first frame update
    void Start()
    {
        // The last instance to start replaces any earlier one.
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Player")
        {
        }
    }
}
