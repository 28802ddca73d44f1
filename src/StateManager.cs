using UnityEngine;

public class StateManager : MonoBehaviour
{
    public static StateManager MainInstance;

    /// <summary>
    /// Paused until the first tap, and again after a death.
    /// </summary>
    public bool isPaused = true;
    public bool isDead = false;

    /// <summary>
    /// True in the frame of a tap while the run is on. Read from Input, so it does not depend on which
    /// Update runs first.
    /// </summary>
    public bool controlUp
    {
        get
        {
            return Input.GetMouseButtonDown(0) && !isPaused && !isDead;
        }
    }

    PlayerMovement player;

    void Awake()
    {
        MainInstance = this;
        // Sizes the circles and hands them to the Player's BoundsChecker before anything starts.
        GetComponent<Environment>()._Awake();
    }

    void Start()
    {
        ScoreManager.Restart();
        ObstacleController.Restart();
        player = GameObject.Find("Player").GetComponent<PlayerMovement>();
    }

    void Update()
    {
        // The first tap starts the run.
        if (Input.GetMouseButtonDown(0) && isPaused && !isDead)
        {
            isPaused = false;
            player.isPaused = false;
            ObstacleController.obstacles.ForEach(x => x.GetComponent<ObstacleController>().isPaused = false);
        }
    }

    /// <summary>
    /// Ends the run once. The death sound, the buttons and the saved score are left to ObstacleCollider,
    /// GameGUI and ScoreBoard.
    /// </summary>
    public void Death()
    {
        if (isDead)
            return;
        isDead = true;
        isPaused = true;
        player.isPaused = true;
        player.EmitParticles();
    }
}
