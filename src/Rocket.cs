/*
 * Drives the player's rocket: each frame it reads thrust and rotation input, burns fuel while
 * thrusting and checks health, while collisions change health or finish the level. A three-value
 * state gates this, since only Alive accepts input and collision handling, and Dying or
 * Transcending freeze control until a delayed Invoke reloads the current scene or loads the next
 * one. Pickups raise health and fuel, damage lowers health, and Update caps both at their maxima.
 * Start must run before Update because it fills fuel and health and caches the Rigidbody and
 * AudioSource used for movement and sound.
 */
using System.ComponentModel.Design.Serialization;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Rocket : MonoBehaviour, IDamageable
{
    Rigidbody rigidBody;
    AudioSource audioSource;
    public float CurrentHealthPoints;
    public float healthAsPercentage { get {return CurrentHealthPoints / MaxHealth; } }
    public float FuelAsPercentage { get { return Fuel / MaxFuel; } }
    public static Rocket rocketInstance;
    /// <summary>
    /// Dying follows death and Transcending follows reaching the finish, and both keep controls off
    /// until the scene changes.
    /// </summary>
    enum State { Alive, Dying, Transcending };
    State state = State.Alive;

    //this is to play the adios
    [SerializeField] AudioClip mainEngine;
    [SerializeField] AudioClip Death;
    [SerializeField] AudioClip FinishLevel;
    [SerializeField] AudioClip CoinCollected;
    [SerializeField] AudioClip FuelCollected;
    [SerializeField] ParticleSystem ThrusterParticle;
    [SerializeField] ParticleSystem ExplodeParticle;
    [SerializeField] ParticleSystem WinLevelParticle;
    [SerializeField] float Fuel;
    [SerializeField] float FuelUsed;
    [SerializeField] float MaxFuel;

    //this is for game code
    [SerializeField] float rcsThrust = 150f;
    [SerializeField] float mainThust = 1000f;
    [SerializeField] float LevelLoadDelay = 3f;
    bool CollisionsEnabled = true;
    [SerializeField] GameObject LaunchPadButton;
    private Coins coins;
    [SerializeField] GameObject ThrustParticle;
    [SerializeField] bool thrustparticleactive;
    [SerializeField] GameObject ExplosionParticle;
    [SerializeField] bool Explosionparticleactive;
    //This is to show cion collected
    public Text coinScore;
    public int coinScoreint;
    public float MaxHealth = 100f;
    void Awake()
    {
        Time.timeScale = 1;
    }

    // Start is called before the first frame update
    void Start()
    {
        ExplosionParticle.SetActive(false); 
        thrustparticleactive = false;
        coins = FindObjectOfType<Coins>();
        coinScoreint = 0;
        Fuel = MaxFuel;
        CurrentHealthPoints = MaxHealth;
        ThrustParticle.SetActive(false);
        // Caches the Rigidbody and AudioSource that thrust, rotation and sound depend on.
        GameStart();
       

    }

    
    private void GameStart()
    {
        rigidBody = GetComponent<Rigidbody>();
        audioSource = GetComponent<AudioSource>();
    }
    private void Update()
    {
        // Clamping comes first so an overshooting pickup is capped, e.g. health 95 plus 20 becomes
        // 115 and then 100.
        FuelClamp();
        HealthClamp();
        if (Debug.isDebugBuild)
        {
            RespondToDebugKeys();
        }
        if (state == State.Alive)
        {

            Controls();
        }
        else
        {
            // Once the state is not Alive the frame ends here, so the death check below cannot
            // start DeathSequence twice.
            return;
        }
        if (CurrentHealthPoints <= 0)
        {
            DeathSequence();
            
        }
    }


    void OnCollisionEnter(Collision collision)
    {
        if (CollisionsEnabled)
        {
            if (state != State.Alive)
            {
                return;
            }
            switch (collision.gameObject.tag)
            {
                case "Friendly":
                    print("Friendly");
                    break;
                case "finish":
                    // Leaving Alive before the load stops input and further collision handling
                    // during the LevelLoadDelay wait.
                    state = State.Transcending;
                    AudioOnFinishLevel();
                    print("Hit Finish");
                    LoadNextLevel();
                    WinLevelParticle.Play();
                    break;
                case "Dead":
                    // One hit costs 10 health, and continued contact keeps costing 10 per physics
                    // step through OnCollisionStay.
                    CurrentHealthPoints -= 10f;
                    break;

                default:
                    break;

            }

        }
      
      
    }
  
    void OnFuelEmpty()
    {
        if(Fuel <=0)
        {
            state = State.Dying;
        }
    }
    public void GettingDamage( float Damage)
    {
        // Unlike TakeDamage this does not clamp, so health can drop below zero; Update treats any
        // value at or below zero as death.
        CurrentHealthPoints -= Damage;
    }
    /// <summary>
    /// Shows the explosion, swaps the engine sound for the death clip, hides the ship and schedules
    /// a reload of this scene.
    /// </summary>
    void DeathSequence()
    {
       
        explosionParticlePlay();
        audioSource.Stop();
        AudioOnDeath();

        state = State.Dying;
        ThrustParticle.SetActive(false);
        var component = GetComponentInChildren<Renderer>();
        
        print(component);
        // Removes the first Renderer found on this object or its children after 0.2 s, so the ship
        // vanishes while the explosion shows.
        Destroy(component, 0.2f);
        LoadLoseLevel();
    }

    void explosionParticlePlay()
    {
        ExplosionParticle.SetActive(true); //the explsion is active 
    }
    //these are obstacles
    void OnCollisionStay(Collision collision)
    {
        if (collision.gameObject.tag == "Dead")
        {
            CurrentHealthPoints -= 10f;
        }

    }
    public void CoinCollect(int Points)
    {
        coinScoreint = coinScoreint + Points;
        coinScore.text = coinScoreint.ToString();
    }
    public void fuelCollect( float fuelpoint)
    {
        Fuel += fuelpoint;
    }
    public void HealthCollect(float Healthpoint)
    {
        CurrentHealthPoints += Healthpoint;

    }
    void LoadLoseLevel()
    {
        // The reload happens LevelLoadDelay seconds later, and nameof keeps the scheduled name
        // tied to LoseLevel.
        Invoke(nameof(LoseLevel),LevelLoadDelay);
    }
    void LoseLevel()
    {
        int CurrentSceneIndex = SceneManager.GetActiveScene().buildIndex;
        SceneManager.LoadScene(CurrentSceneIndex);
    }

    void ExplodeParticleOnDeath()
    {
        if(!ExplodeParticle.isPlaying)
        {
            thrustparticleactive = false;
            ExplodeParticle.Play();
        }
    }
    void LoadNextLevel()
    {
        Invoke(nameof(NextLevel),LevelLoadDelay);
    }
    void NextLevel()
    {
        int CurrentSceneIndex = SceneManager.GetActiveScene().buildIndex;
        // Loads the next scene in build order, e.g. index 2 loads 3.
        int NextSceneIndex = CurrentSceneIndex + 1;
        SceneManager.LoadScene(NextSceneIndex);
    }

    void Controls()
    {
        RespondToThrustInput();
     
        RespondToRotate();
    }

    void RespondToRotate()
    {
        // Clearing physics spin first stops collisions from adding to the keyed rotation.
        rigidBody.angularVelocity = Vector3.zero;

        // Degrees to turn this frame, e.g. 150 at 0.02 s per frame is 3 degrees, so turn speed
        // does not depend on frame rate.
        float rotationThisframe = rcsThrust * Time.deltaTime;


        if (CrossPlatformInputManager.GetButton("Left") || Input.GetKey(KeyCode.LeftArrow))
        {
            transform.Rotate(Vector3.forward * rotationThisframe);


        }
        else if (CrossPlatformInputManager.GetButton("Right") || Input.GetKey(KeyCode.RightArrow))
        {

            transform.Rotate(-Vector3.forward * rotationThisframe);
        }
    }

    void RespondToThrustInput()
    {

        if (CrossPlatformInputManager.GetButton("Boost") || Input.GetKey(KeyCode.Space))
        {


            if (Fuel >= 0)
            {
                Fuel -= FuelUsed * Time.deltaTime;
                ApplyThrust();
                thrustparticleactive = true;
                if (thrustparticleactive== true)                {
                    ThrustParticle.SetActive(true);
                }
                
             
            }



         }

            else if (!CrossPlatformInputManager.GetButtonDown("Boost") || !Input.GetKey(KeyCode.Space))
            {
            thrustparticleactive = false;
                if (thrustparticleactive == false)
                {
                    ThrustParticle.SetActive(false);

                }
                audioSource.Stop();
                ThrusterParticle.Stop();
            }
        
    }

    void ApplyThrust()
    {
        // Force scales with frame time, e.g. 1000 at 0.02 s gives 20, and is applied along the
        // rocket's own up axis.
        float thrustThisFrame = mainThust * Time.deltaTime;
        rigidBody.AddRelativeForce(Vector3.up * thrustThisFrame);
        ThrustSound();
    }
    void ThrustSound()
    {
        // Starts the engine clip only when nothing is playing, so held thrust does not restart it
        // every frame.
        if (!audioSource.isPlaying)
        {
            audioSource.PlayOneShot(mainEngine);
        }
    }
    void AudioOnDeath()
    {
        audioSource.Stop();
        audioSource.PlayOneShot(Death);
    }
    void AudioOnFinishLevel()
    {
        audioSource.Stop();
        audioSource.PlayOneShot(FinishLevel);
    }



    void RespondToDebugKeys()
    {

        if (Input.GetKey(KeyCode.L))
        {
            LoadNextLevel();
        }

        if (Input.GetKeyDown(KeyCode.C))
        {
            CollisionsEnabled = false;
        }
        else if (Input.GetKeyDown(KeyCode.V))
        {
            CollisionsEnabled = true;
        }
    }
    public void TakeDamage(float Damage)
    {
        // Health is kept between 0 and MaxHealth, e.g. 5 health taking 20 damage ends at 0.
        CurrentHealthPoints = Mathf.Clamp(CurrentHealthPoints - Damage , 0f, MaxHealth);
    }
    void FuelClamp()
    {
        if (Fuel > MaxFuel)
        {
            Fuel = MaxFuel;
        }
    }
    void HealthClamp()
    {
        if (CurrentHealthPoints > MaxHealth)
        {
            CurrentHealthPoints = MaxHealth;
        }
    }
}
