/*
 * Drives a wheel-collider car in play scenes and dresses it up in the "Garage" scene, with
 * PlayerPrefs keys as the state shared with the rest of the game. Start sets the static instance,
 * applies default textures and branches on the scene name: play scenes hide the exhaust flames and
 * switch lights, and the Garage pushes textures and swatch colours to Homemanager. Move only
 * stores throttle, steer and handbrake and tunes engine audio; Update applies them through
 * VehicleEngine while the "gameover" pref is 0 and then copies collider poses onto the wheel
 * meshes. A GearChanging coroutine started in Start moves currentGear from speed, and
 * CalculateRevs turns gear and speed into Revs. Collision and trigger handlers react to tagged
 * objects by pushing bodies, spawning explosions, swapping meshes and writing prefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class VehicleController2017 : MonoBehaviour
{
    /// <summary>
    /// When false, VehicleEngine still updates Revs but leaves torque, steering and brakes as they
    /// were last set, so the colliders keep those values.
    /// </summary>
    public bool canControll;
    [Header("Wheels")]
    public WheelCollider[] Wheel_Colliders;
    public Transform[] Wheel_Transforms;
    public Transform steeringWheel;
    /// <summary>
    /// Speed in miles per hour (rigidbody speed in m/s times 2.2369363), refreshed only by Update
    /// outside the Garage.
    /// </summary>
    private float currentSpeed;
    [Header("Vehicle Setup")]
    
    public float enginePower;
    public float brakePower;    
    /// <summary>
    /// Indexed by currentGear, which GearChanging keeps between 0 and numberOfGears - 1, so it
    /// needs numberOfGears entries.
    /// </summary>
    public float[] gearsPower;
    public Vector3 COM;
    private float throttleInput;
    private float steerInput;
    /// <summary>
    /// Overwritten by every Move call; while true, VehicleEngine applies brakePower to all four
    /// wheels.
    /// </summary>
    [HideInInspector]
    public bool handBrake;
    [HideInInspector]

    public bool reversing;
    private Vector3 velocity;
    private Vector3 localVel;

   
    private Rigidbody rigid;
    /// <summary>
    /// Changed only by GearChanging; it selects the gearsPower multiplier and the speed band used
    /// by CalculateGearFactor.
    /// </summary>
    private int currentGear;
    /// <summary>
    /// Smoothed 0 to 1 position of the current speed inside the current gear's band.
    /// </summary>
    private float GearFactor;
    /// <summary>
    /// Revs stays between 0 and 1; see CalculateRevs for how it is built.
    /// </summary>
    [HideInInspector]
    public float Revs;
    
   
    //---------------$Sound------------
    
    public AudioSource car_sound;
    public AudioSource car_Blast_sound;
    /// <summary>
    /// Played by carstop at most once while the "car_crash_sound" pref stays 1.
    /// </summary>
    public AudioSource car_crash;
    
    public GameObject Wooden_lakda;
    public GameObject[] tire_garo_partical;
    /// <summary>
    /// Swapped onto the car by barrel collisions; which child gets entry 0 or 1 depends on the
    /// "CarID" pref.
    /// </summary>
    public Mesh[] car_meshs;
    public Transform explosion_point;
    public GameObject explosionEffect;
    public GameObject fire_flame;
    public Texture tire_garo_texture;

    /// <summary>
    /// Entries 0 and 1 get the first paint texture on a car's first run, and entry 1 is always
    /// assigned to the renderer at child path 0/1/2.
    /// </summary>
    public Material[] car_material;
    /// <summary>
    /// Car ID 3 uses four entries, IDs 0 to 2 use the first two.
    /// </summary>
    public GameObject[] Exhust_Fire_Flame;

    public Material material1;
    public Material tyre_maretial;
    public Material ColorPaint_maretial;
    public int[] Tyre_Price;
    public int[] ColorPaint_Price;
    public Texture[] Tyre_texture;
    public Texture[] ColorPaint_texture;
    /// <summary>
    /// set_paint_color reads the first five entries.
    /// </summary>
    public Color32[] paint_color;
    /// <summary>
    /// Needs at least four entries; play scenes turn 0 and 1 off and 2 and 3 on.
    /// </summary>
    public GameObject[] lighting_car;

    /// <summary>
    /// Front-wheel steering limit in degrees before VehicleEngine narrows it by speed.
    /// </summary>
    public float maxSteer = 43f;
    public float maxSpeed = 74f;
    int i;

    public int numberOfGears = 10;
    public float GearShiftDelay = .3f;
    /// <summary>
    /// Speed in mph mapped to the top of the last gear. With 10 gears and 300 here, each gear
    /// covers a 30 mph band: 95 mph gives 95/300 = 0.317, inside gear 3's band of 0.3 to 0.4.
    /// </summary>
    public float nextGearSpeed = 300;
    bool isMobile;
    /// <summary>
    /// Set in Start, so the car whose Start ran last is the one other code reaches through it.
    /// </summary>
    public static VehicleController2017 instance { get; set; }

    void Start()
    {
        i = 0;
        instance = this;

        // The key is "first_paint_set" followed by the "CarID" value; a missing key reads as 1, so
        // a car with no saved flag gets the first paint texture on both materials.
        if (PlayerPrefs.GetInt("first_paint_set" + PlayerPrefs.GetInt("CarID"), 1) == 1)
        {
            instance.car_material[0].mainTexture = instance.ColorPaint_texture[0];
            instance.car_material[1].mainTexture = instance.ColorPaint_texture[0];
        }

        if (PlayerPrefs.GetInt("first_tyre_set" + PlayerPrefs.GetInt("CarID"), 1) == 1)
        {
            instance.tyre_maretial.mainTexture = instance.Tyre_texture[0];
        }

        PlayerPrefs.SetInt("gameover_oncetime_call_flag", 0);

        if (SceneManager.GetActiveScene().name != "Garage")
        {
            print("play sekkldfnjk===========>");
            transform.GetChild(0).GetChild(1).GetChild(2).GetComponent<Renderer>().material = car_material[1];

            // Removed in play so that only the collider poses copied in Update move these two
            // wheel transforms.
            Destroy(Wheel_Transforms[0].GetComponent<Animator>());
            Destroy(Wheel_Transforms[2].GetComponent<Animator>());
            // Uses the "CarID" key, while the Garage branch below reads "MYCarID".
            Exhust_Fire_Flame_Stop();

            lighting_car[0].SetActive(false);
            lighting_car[1].SetActive(false);
            lighting_car[2].SetActive(true);
            lighting_car[3].SetActive(true);

            // Play starts non-metallic; barrel hits later set this to 1.
            instance.ColorPaint_maretial.SetFloat("_Metallic", 0);
        }
        else
        {
            print("Garage----------- > ");

            transform.GetChild(0).GetChild(1).GetChild(2).GetComponent<Renderer>().material = car_material[1];
            instance.ColorPaint_maretial.SetFloat("_Metallic", 0);

            print("MYCarID-------------- > " + PlayerPrefs.GetInt("MYCarID", 0));
            Homemanager.instance.Set_tyre_texture(PlayerPrefs.GetInt("MYCarID", 0));
            Homemanager.instance.Set_ColorPaint_texture(PlayerPrefs.GetInt("MYCarID", 0));

            // IDs 0 to 2 light two flames and ID 3 lights four; any other ID lights none. This is
            // the same table as Exhust_Fire_Flame_Play but keyed on "MYCarID".
            if (PlayerPrefs.GetInt("MYCarID", 0) == 0)
            {
                instance.Exhust_Fire_Flame[0].SetActive(true);
                instance.Exhust_Fire_Flame[1].SetActive(true);
            }
            if (PlayerPrefs.GetInt("MYCarID", 0) == 1)
            {
                instance.Exhust_Fire_Flame[0].SetActive(true);
                instance.Exhust_Fire_Flame[1].SetActive(true);
            }
            if (PlayerPrefs.GetInt("MYCarID", 0) == 2)
            {
                instance.Exhust_Fire_Flame[0].SetActive(true);
                instance.Exhust_Fire_Flame[1].SetActive(true);
            }

            if (PlayerPrefs.GetInt("MYCarID", 0) == 3)
            {
                instance.Exhust_Fire_Flame[0].SetActive(true);
                instance.Exhust_Fire_Flame[1].SetActive(true);
                instance.Exhust_Fire_Flame[2].SetActive(true);
                instance.Exhust_Fire_Flame[3].SetActive(true);
            }
            set_paint_color();
        }

        // The coroutine loops for the life of this component, so Start must run once per car to
        // avoid a second gear loop.
        StartCoroutine(GearChanging());
        Wheel_Colliders[0].attachedRigidbody.centerOfMass = new Vector3(0, 0, 0);
        rigid = GetComponent<Rigidbody>();
        // Interpolation smooths the rendered body between physics steps, which the wheel poses
        // copied in Update follow.
        rigid.interpolation = RigidbodyInterpolation.Interpolate;
        // The centre of mass zeroed above through the wheel collider is set to COM here, so COM
        // is the value that applies.
        rigid.centerOfMass = COM;
        reversing = false;
    }

    /// <summary>
    /// Needs at least five children under Homemanager's paint_panel, each with a UI Image at child
    /// index 1; only the Garage branch of Start calls it.
    /// </summary>
    void set_paint_color()
    {
        for (int i = 0; i < 5; i++)
        {
            Homemanager.instance.paint_panel.transform.GetChild(i).GetChild(1).GetComponent<UnityEngine.UI.Image>().color = paint_color[i];
            print("color--------- > " + i);
        }
    }

    void Update()
    {
    

        // While "gameover" is non-zero nothing below runs, including the wheel mesh sync, so the
        // car's controls and wheel visuals freeze.
        if (PlayerPrefs.GetInt("gameover", 0) == 0)
        {
            if (SceneManager.GetActiveScene().name != "Garage")
            {
                // VehicleEngine runs before currentSpeed is refreshed, so its steering clamp and
                // revs use the previous frame's speed. Example: 10 m/s becomes 22.37 mph on the
                // next line.
                VehicleEngine();
                currentSpeed = (rigid.velocity.magnitude * 2.2369363f);

                velocity = rigid.velocity;
                localVel = transform.InverseTransformDirection(velocity);
                if (localVel.z < 0)
                {
                    reversing = true;
                }
                else
                {
                    reversing = false;
                }


                // Runs over Wheel_Colliders.Length, so Wheel_Transforms must be at least as long.
                for (int i = 0; i < Wheel_Colliders.Length; i++)
                {
                    Quaternion q;
                    Vector3 v;
                    Wheel_Colliders[i].GetWorldPose(out v, out q);

                    Wheel_Transforms[i].position = v;
                    Wheel_Transforms[i].rotation = q;

                }

                if (steeringWheel)
                {
                    // Fixed 34 degree tilt on X, with Z turned opposite to the front-left steer
                    // angle: a steerAngle of 20 gives -20.
                    steeringWheel.rotation = transform.rotation * Quaternion.Euler(34, 0, Wheel_Colliders[0].steerAngle * -1);
                }
            }
        }
    }

    /// <summary>
    /// Always updates Revs; with control on it writes torque, steering and brakes from the inputs
    /// Move last stored.
    /// </summary>
    public void VehicleEngine()
    {
        CalculateRevs();

        if (canControll)
        {
            // Example: enginePower 1000, throttle 1, gearsPower 0.8 gives 800, inside the clamp
            // below. Throttle -1 with gear power 1 gives -1000, clamped to -500, so reverse gets
            // at most half the engine power.
            Wheel_Colliders[0].motorTorque = enginePower * throttleInput * gearsPower[currentGear];
            Wheel_Colliders[1].motorTorque = enginePower * throttleInput * gearsPower[currentGear];
            Wheel_Colliders[2].motorTorque = enginePower * throttleInput * gearsPower[currentGear];
            Wheel_Colliders[3].motorTorque = enginePower * throttleInput * gearsPower[currentGear];
            Wheel_Colliders[0].motorTorque = Mathf.Clamp(Wheel_Colliders[0].motorTorque, -enginePower / 2, enginePower);
            Wheel_Colliders[1].motorTorque = Mathf.Clamp(Wheel_Colliders[1].motorTorque, -enginePower / 2, enginePower);
            Wheel_Colliders[2].motorTorque = Mathf.Clamp(Wheel_Colliders[2].motorTorque, -enginePower / 2, enginePower);
            Wheel_Colliders[3].motorTorque = Mathf.Clamp(Wheel_Colliders[3].motorTorque, -enginePower / 2, enginePower);



            Wheel_Colliders[0].steerAngle = maxSteer * steerInput;
            Wheel_Colliders[1].steerAngle = maxSteer * steerInput;
            // The limit is maxSteer * 20 / currentSpeed: at 40 mph with maxSteer 43 it is about
            // 21.5 degrees. Below 20 mph it exceeds maxSteer and has no effect, and at 0 mph it is
            // infinite, so the input passes through.
            Wheel_Colliders[1].steerAngle = Mathf.Clamp(Wheel_Colliders[1].steerAngle, -maxSteer / (currentSpeed / 20), maxSteer / (currentSpeed / 20));
            Wheel_Colliders[0].steerAngle = Mathf.Clamp(Wheel_Colliders[0].steerAngle, -maxSteer / (currentSpeed / 20), maxSteer / (currentSpeed / 20));

            // Releasing zeroes all four brakes, so a brake set elsewhere, as by carstop, lasts
            // only until the next pass with control on and the handbrake off.
            if (handBrake)
            {
                Wheel_Colliders[0].brakeTorque = brakePower;
                Wheel_Colliders[1].brakeTorque = brakePower;
                Wheel_Colliders[2].brakeTorque = brakePower;
                Wheel_Colliders[3].brakeTorque = brakePower;
            }
            else
            {
                Wheel_Colliders[2].brakeTorque = 0f;
                Wheel_Colliders[3].brakeTorque = 0f;
                Wheel_Colliders[0].brakeTorque = 0f;
                Wheel_Colliders[1].brakeTorque = 0;
            }
        }
    }

    /// <summary>
    /// Stores inputs only; they take effect on the next VehicleEngine call from Update.
    /// </summary>
    public void Move(float motor, float steer, bool hand)
    {
        throttleInput = motor;
        steerInput = steer;
        handBrake = hand;

        if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            // Only an exact throttle of 1 raises the sound; any other value, including partial
            // throttle, snaps pitch to 1 and volume to 0.5. Example: pitch 1 with a 0.02 s frame
            // moves to 1 + 0.14 * 0.7 = 1.098.
            if (throttleInput == 1)
            {
                car_sound.volume = .8f;
                // Each call moves the pitch a fraction of the way from where it is towards 1.7.
                car_sound.pitch = ULerp(car_sound.pitch, 1.7f, Time.deltaTime * 7);
            }
            else
            {
                car_sound.volume = 0.5f;
                car_sound.pitch = 1;
            }
        }
    }

    void LightIntensity(int type, float value)
    {
    }

    //CHANGE GEARS-----------------------------------------------------
    IEnumerator GearChanging()
    {
        // Every 0.01 s compares speed as a fraction of nextGearSpeed with the current gear's band.
        // Example with 10 gears and 300: in gear 2 at 95 mph, 0.317 > 0.3, so after GearShiftDelay
        // the gear becomes 3, whose lower limit 0.3 keeps it there.
        while (true)
        {
            yield return new WaitForSeconds(0.01f);
            if (!reversing)
            {
                float f = Mathf.Abs(currentSpeed / nextGearSpeed);
                float upgearlimit = (1 / (float)numberOfGears) * (currentGear + 1);
                float downgearlimit = (1 / (float)numberOfGears) * currentGear;

                if (currentGear > 0 && f < downgearlimit)
                {
                    // A zero wait still suspends until the next frame, so downshifts are applied
                    // one frame later.
                    yield return new WaitForSeconds(0f);
                    currentGear--;
                }

                if (f > upgearlimit && (currentGear < (numberOfGears - 1)))
                {
                    // The speed check is made before this wait, so the upshift is applied after
                    // the delay even if the car has slowed meanwhile.
                    yield return new WaitForSeconds(GearShiftDelay);
                    currentGear++;
                }
            }
            else if (reversing)
            {
                currentGear = 0;
            }
        }
    }
    #region Cals for Revs and Speed-------------------------------

    /// <summary>
    /// Ease-out curve, 1 - (1 - x)^2: 0.5 gives 0.75, and 0 and 1 map to themselves.
    /// </summary>
    static float CurveFactor(float factor)
    {
        return 1 - (1 - factor) * (1 - factor);
    }

    /// <summary>
    /// Unclamped linear blend; a value above 1 or below 0 extrapolates past the end points.
    /// </summary>
    static float ULerp(float from, float to, float value)
    {
        return (1.0f - value) * from + value * to;
    }
    #endregion
    #region calculate RPM ---------------------- 

    void CalculateGearFactor()
    {
        float f = (1 / (float)numberOfGears);
        // InverseLerp clamps to 0 to 1. Example: 10 gears, gear 3, speed fraction 0.35 gives a
        // target of 0.5, which GearFactor approaches at a rate of five times deltaTime.
        var targetGearFactor = Mathf.InverseLerp(f * currentGear, f * (currentGear + 1), Mathf.Abs(currentSpeed / nextGearSpeed));
        GearFactor = Mathf.Lerp(GearFactor, targetGearFactor, Time.deltaTime * 5f);
    }

    void CalculateRevs()
    {
        //calculate engine revs (for display / sound)
        // (this is done in retrospect - revs are not used in force/power calcs)
        CalculateGearFactor();
        // Example: gear 3 of 10 gives 0.3, CurveFactor 0.51, so the minimum is 0.51; the maximum
        // is always 1, giving Revs = 0.51 + 0.49 * GearFactor.
        var gearNumFactor = currentGear / (float)numberOfGears;
        var revsRangeMin = ULerp(0f, 1f, CurveFactor(gearNumFactor));
        var revsRangeMax = ULerp(1f, 1f, gearNumFactor);
        Revs = ULerp(revsRangeMin, revsRangeMax, GearFactor);
    }
    #endregion

    #region collision check for game play
    private void OnCollisionEnter(Collision collision)
    {
        // The "crashSound" flag raised by a "carjump" trigger is cleared on the next "carcrash"
        // hit, so this branch runs once per jump.
        if (collision.other.tag.Equals("carcrash") && PlayerPrefs.GetInt("crashSound") == 1)
        {
            if (PlayerPrefs.GetInt("Music", 1) == 1)
            {
            }

            PlayerPrefs.SetInt("crashSound", 0);
        }

        // Disables the hit object's BoxCollider and gives its first three children a 30 kg
        // Rigidbody with a 700 impulse in a random direction; the object needs at least three
        // children.
        if (collision.gameObject.tag == "khaliBarrel")
        {
            print("khali barrel sathe collision...................");
            collision.gameObject.GetComponent<BoxCollider>().enabled = false;
            for (int i = 0; i < 3; i++)
            {
                collision.gameObject.transform.GetChild(i).gameObject.AddComponent<Rigidbody>();
                collision.gameObject.transform.GetChild(i).gameObject.GetComponent<Rigidbody>().mass = 30;
                collision.gameObject.transform.GetChild(i).gameObject.GetComponent<Rigidbody>().AddForce(Random.onUnitSphere * 700, ForceMode.Impulse);
            }
        }

        // "hummer1" and "hummer2" mirror each other: a 3000 sideways impulse plus a 4000 roll
        // about the car's forward axis, with opposite signs.
        if (collision.gameObject.tag == "hummer1")
        {
            print("right side force.................");
            gameObject.GetComponent<Rigidbody>().AddForce(gameObject.transform.right * 3000f, ForceMode.Impulse);
            gameObject.GetComponent<Rigidbody>().AddTorque(gameObject.transform.forward * -4000f, ForceMode.Impulse);
        }

        if (collision.gameObject.tag == "hummer2")
        {
            print("left side force.................");
            gameObject.GetComponent<Rigidbody>().AddForce(gameObject.transform.right * -3000f, ForceMode.Impulse);
            gameObject.GetComponent<Rigidbody>().AddTorque(gameObject.transform.forward * 4000f, ForceMode.Impulse);
        }

        // Each "Supports" tag gets a new Rigidbody and a small force in the default force mode
        // along the car's forward or right axis; only "Supports1" and "Supports6" also call
        // carstop.
        if (collision.gameObject.tag == "Supports1")
        {
            carstop();
            collision.gameObject.AddComponent<Rigidbody>();
            collision.gameObject.GetComponent<Rigidbody>().AddForce(gameObject.transform.forward * 50f);
            collision.gameObject.GetComponent<Rigidbody>().AddTorque(gameObject.transform.forward * 50f);
        }

        if (collision.gameObject.tag == "Supports2")
        {
            collision.gameObject.AddComponent<Rigidbody>();
            collision.gameObject.GetComponent<Rigidbody>().AddForce(gameObject.transform.right * -50f);
            collision.gameObject.GetComponent<Rigidbody>().AddTorque(gameObject.transform.right * -50f);
        }
        if (collision.gameObject.tag == "Supports3")
        {
            collision.gameObject.AddComponent<Rigidbody>();
            collision.gameObject.GetComponent<Rigidbody>().AddForce(gameObject.transform.forward * 80f);
            collision.gameObject.GetComponent<Rigidbody>().AddTorque(gameObject.transform.forward * 80f);
        }
        if (collision.gameObject.tag == "Supports4")
        {
            collision.gameObject.AddComponent<Rigidbody>();
            collision.gameObject.GetComponent<Rigidbody>().AddForce(gameObject.transform.right * -80f);
            collision.gameObject.GetComponent<Rigidbody>().AddTorque(gameObject.transform.right * -80f);
        }
        if (collision.gameObject.tag == "Supports6")
        {
            carstop();
            collision.gameObject.AddComponent<Rigidbody>();
            collision.gameObject.GetComponent<Rigidbody>().AddForce(gameObject.transform.forward * 50f);
            collision.gameObject.GetComponent<Rigidbody>().AddTorque(gameObject.transform.forward * 50f);
        }

        if (collision.gameObject.tag == "Supports5")
        {
            collision.gameObject.AddComponent<Rigidbody>();
            collision.gameObject.GetComponent<Rigidbody>().AddForce(gameObject.transform.right * 50f);
            collision.gameObject.GetComponent<Rigidbody>().AddTorque(gameObject.transform.right * 50f);
        }

        if (collision.gameObject.tag == "Supports7")
        {
            collision.gameObject.AddComponent<Rigidbody>();
            collision.gameObject.GetComponent<Rigidbody>().AddForce(gameObject.transform.right * 80f);
            collision.gameObject.GetComponent<Rigidbody>().AddTorque(gameObject.transform.right * 80f);
        }

        // Pushes the barrel, spawns an explosion on the car, throws the car up with a 6000 impulse
        // and a roll, then swaps meshes for the car's ID. "BarrelLeft" below mirrors the push and
        // roll signs.
        if (collision.gameObject.tag == "BarrelRight")
        {
            print("up");
            if (collision.gameObject.GetComponent<Rigidbody>() == null)
            {
                collision.gameObject.AddComponent<Rigidbody>();
            }
            collision.gameObject.GetComponent<Rigidbody>().AddForce(gameObject.transform.right * 10, ForceMode.Impulse);

            GameObject explosion = Instantiate(explosionEffect);
            explosion.transform.SetParent(gameObject.transform);
            // The point's local position is reused under the car, which places the explosion at
            // explosion_point only if that point is a direct child of the car.
            explosion.transform.localPosition = instance.explosion_point.localPosition;
            gameObject.GetComponent<Rigidbody>().AddForce(gameObject.transform.up * 6000f, ForceMode.Impulse);
            gameObject.GetComponent<Rigidbody>().AddTorque(gameObject.transform.forward * -7000f, ForceMode.Impulse);

            // ID 0 uses the deeper child path 0/1/1/0, IDs 1 and 3 use 0/1/1, ID 2 replaces only
            // 0/1/2; any other ID gets no mesh swap and no metallic change.
            if (PlayerPrefs.GetInt("CarID", 0) == 0)
            {
                gameObject.transform.GetChild(0).GetChild(1).GetChild(1).GetChild(0).GetComponent<MeshFilter>().mesh = instance.car_meshs[0];
                gameObject.transform.GetChild(0).GetChild(1).GetChild(2).GetComponent<MeshFilter>().mesh = instance.car_meshs[1];
                instance.ColorPaint_maretial.SetFloat("_Metallic", 1);
            }
            else if (PlayerPrefs.GetInt("CarID", 0) == 1)
            {
                gameObject.transform.GetChild(0).GetChild(1).GetChild(1).GetComponent<MeshFilter>().mesh = instance.car_meshs[0];
                gameObject.transform.GetChild(0).GetChild(1).GetChild(2).GetComponent<MeshFilter>().mesh = instance.car_meshs[1];
                instance.ColorPaint_maretial.SetFloat("_Metallic", 1);
            }
            else if (PlayerPrefs.GetInt("CarID", 0) == 2)
            {
                gameObject.transform.GetChild(0).GetChild(1).GetChild(2).GetComponent<MeshFilter>().mesh = instance.car_meshs[0];
                instance.ColorPaint_maretial.SetFloat("_Metallic", 1);
            }
            else if (PlayerPrefs.GetInt("CarID", 0) == 3)
            {
                gameObject.transform.GetChild(0).GetChild(1).GetChild(1).GetComponent<MeshFilter>().mesh = instance.car_meshs[0];
                gameObject.transform.GetChild(0).GetChild(1).GetChild(2).GetComponent<MeshFilter>().mesh = instance.car_meshs[1];
                instance.ColorPaint_maretial.SetFloat("_Metallic", 1);
            }
        }
        if (collision.gameObject.tag == "BarrelLeft")
        {
            if (collision.gameObject.GetComponent<Rigidbody>() == null)
            {
                collision.gameObject.AddComponent<Rigidbody>();
            }
            collision.gameObject.GetComponent<Rigidbody>().AddForce(gameObject.transform.right * -10, ForceMode.Impulse);
            GameObject explosion = Instantiate(explosionEffect);
            explosion.transform.SetParent(gameObject.transform);
            explosion.transform.localPosition = instance.explosion_point.localPosition;

            gameObject.GetComponent<Rigidbody>().AddForce(gameObject.transform.up * 6000f, ForceMode.Impulse);
            gameObject.GetComponent<Rigidbody>().AddTorque(gameObject.transform.forward * 7000f, ForceMode.Impulse);

            if (PlayerPrefs.GetInt("CarID", 0) == 0)
            {
                gameObject.transform.GetChild(0).GetChild(1).GetChild(1).GetChild(0).GetComponent<MeshFilter>().mesh = instance.car_meshs[0];
                gameObject.transform.GetChild(0).GetChild(1).GetChild(2).GetComponent<MeshFilter>().mesh = instance.car_meshs[1];
                instance.ColorPaint_maretial.SetFloat("_Metallic", 1);
            }
            else if (PlayerPrefs.GetInt("CarID", 0) == 1)
            {
                gameObject.transform.GetChild(0).GetChild(1).GetChild(1).GetComponent<MeshFilter>().mesh = instance.car_meshs[0];
                gameObject.transform.GetChild(0).GetChild(1).GetChild(2).GetComponent<MeshFilter>().mesh = instance.car_meshs[1];
                instance.ColorPaint_maretial.SetFloat("_Metallic", 1);
            }
            else if (PlayerPrefs.GetInt("CarID", 0) == 2)
            {
                gameObject.transform.GetChild(0).GetChild(1).GetChild(2).GetComponent<MeshFilter>().mesh = instance.car_meshs[0];
                instance.ColorPaint_maretial.SetFloat("_Metallic", 1);
            }
            else if (PlayerPrefs.GetInt("CarID", 0) == 3)
            {
                gameObject.transform.GetChild(0).GetChild(1).GetChild(1).GetComponent<MeshFilter>().mesh = instance.car_meshs[0];
                gameObject.transform.GetChild(0).GetChild(1).GetChild(2).GetComponent<MeshFilter>().mesh = instance.car_meshs[1];
                instance.ColorPaint_maretial.SetFloat("_Metallic", 1);
            }
        }
    }

    /// <summary>
    /// Plays the crash sound only while "Sound" and "car_crash_sound" are 0, then sets the latter
    /// to 1 so later calls stay silent. The brake and zero torque hold only until VehicleEngine
    /// next writes the colliders.
    /// </summary>
    void carstop()
    {
        if (PlayerPrefs.GetInt("Sound", 0) == 0 && PlayerPrefs.GetInt("car_crash_sound", 0) == 0)
        {
            instance.car_crash.Play();
            PlayerPrefs.SetInt("car_crash_sound", 1);
        }

        Wheel_Colliders[0].brakeTorque = brakePower;
        Wheel_Colliders[1].brakeTorque = brakePower;
        Wheel_Colliders[2].brakeTorque = brakePower;
        Wheel_Colliders[3].brakeTorque = brakePower;

        Wheel_Colliders[0].motorTorque = 0;
        Wheel_Colliders[1].motorTorque = 0;
        Wheel_Colliders[2].motorTorque = 0;
        Wheel_Colliders[3].motorTorque = 0;
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag.Equals("carjump"))
        {
            PlayerPrefs.SetInt("crashSound", 1);
        }

        // Counts the save point in "SpawnPointNo" and deactivates it so the same point cannot add
        // twice.
        if (other.tag == "SavePoint")
        {
            PlayerPrefs.SetInt("SpawnPointNo", PlayerPrefs.GetInt("SpawnPointNo", 0) + 1);
            other.gameObject.SetActive(false);
            print("while touch savepoint   -------------------- SpawnPointNo--r------new----->>>" + PlayerPrefs.GetInt("SpawnPointNo"));
        }

        if (other.tag.Equals("LakdaNoPull"))
        {
            // Each entry while the object still has no Rigidbody starts another delayed add, so
            // entering twice within two seconds starts two.
            if (other.gameObject.GetComponent<Rigidbody>() == null)
            {
                StartCoroutine(wait(other.gameObject));
            }

        }
    }

    /// <summary>
    /// Adds a Rigidbody to the object two seconds after the trigger entry.
    /// </summary>
    IEnumerator wait(GameObject other)
    {
        yield return new WaitForSeconds(2);
        other.AddComponent<Rigidbody>();
    }

    /// <summary>
    /// Keyed on "CarID": IDs 0 to 2 switch two flames on and ID 3 four; any other ID switches none.
    /// Exhust_Fire_Flame_Stop below switches the same sets off.
    /// </summary>
    public void Exhust_Fire_Flame_Play()
    {
        if (PlayerPrefs.GetInt("CarID", 0) == 0)
        {
            instance.Exhust_Fire_Flame[0].SetActive(true);
            instance.Exhust_Fire_Flame[1].SetActive(true);
        }
        if (PlayerPrefs.GetInt("CarID", 0) == 1)
        {
            instance.Exhust_Fire_Flame[0].SetActive(true);
            instance.Exhust_Fire_Flame[1].SetActive(true);
        }
        if (PlayerPrefs.GetInt("CarID", 0) == 2)
        {
            instance.Exhust_Fire_Flame[0].SetActive(true);
            instance.Exhust_Fire_Flame[1].SetActive(true);
        }
        if (PlayerPrefs.GetInt("CarID", 0) == 3)
        {
            instance.Exhust_Fire_Flame[0].SetActive(true);
            instance.Exhust_Fire_Flame[1].SetActive(true);
            instance.Exhust_Fire_Flame[2].SetActive(true);
            instance.Exhust_Fire_Flame[3].SetActive(true);
        }
    }

    public void Exhust_Fire_Flame_Stop()
    {
        if (PlayerPrefs.GetInt("CarID", 0) == 0)
        {
            instance.Exhust_Fire_Flame[0].SetActive(false);
            instance.Exhust_Fire_Flame[1].SetActive(false);
        }
        if (PlayerPrefs.GetInt("CarID", 0) == 1)
        {
            instance.Exhust_Fire_Flame[0].SetActive(false);
            instance.Exhust_Fire_Flame[1].SetActive(false);
        }
        if (PlayerPrefs.GetInt("CarID", 0) == 2)
        {
            instance.Exhust_Fire_Flame[0].SetActive(false);
            instance.Exhust_Fire_Flame[1].SetActive(false);
        }
        if (PlayerPrefs.GetInt("CarID", 0) == 3)
        {
            instance.Exhust_Fire_Flame[0].SetActive(false);
            instance.Exhust_Fire_Flame[1].SetActive(false);
            instance.Exhust_Fire_Flame[2].SetActive(false);
            instance.Exhust_Fire_Flame[3].SetActive(false);
        }
    }

    public void set_metallic_1(float m)
    {
        // Requires a MeshRenderer at child path 0/1/5 under this car; a missing child throws
        // before the loop.
        int no_of_materials = (transform.GetChild(0).GetChild(1).GetChild(5).GetComponent<MeshRenderer>()).materials.Length;

        for (int i = 0; i < no_of_materials; i++)
        {
        }
    }
    #endregion
}
