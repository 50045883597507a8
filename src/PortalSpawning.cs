using UnityEngine;

/// <summary>
/// Moves the portal to a random spot after each touch, never the same location twice in a row.
/// </summary>
public class PortalSpawning : MonoBehaviour
{
    private GameManager gameManager;
    public Transform[] location;
    private int oldRandomPosition;
    private int randomPosition;
    // Use this for initialization
    void Start()
    {
        // The scene must hold an object named "GameManager" carrying that component, or this
        // lookup fails at start.
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        randomPosition = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void SwapPosition()
    {
        //prevent the same random number to be egenerate continuously
        do
        {
            // The loop needs at least two locations; with one, every draw equals the last and it
            // never ends.
            randomPosition = Random.Range(0, location.Length);
        } while (randomPosition == oldRandomPosition);

        // Remember this pick so the next swap lands on a different location.
        oldRandomPosition = randomPosition;

        //float to determine the x position of portal
        float newXPosition;

        //store the start x and randomize the newXPosition in between start and end x
        Vector3 startPosition = location[randomPosition].GetChild(0).position;
        // The portal lands at a random x between the location's first and second child, at the
        // location's own height.
        newXPosition = Random.Range(startPosition.x, location[randomPosition].GetChild(1).position.x);
        // The result is a Vector2, so z is set to zero.
        transform.position = new Vector2(newXPosition, location[randomPosition].position.y);
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "PlayerClass")
        {
            //the first time character touch portal, start the game
            if (!GameManager.gameStarted)
            {
                GameManager.gameStarted = true;
            }
            //SoundFX
            SoundManagerScript.instance.PlaySFX(AudioClipID.SFX_PORTAL01);

            //Special Att purpose for ninja. to prevent player to go into portal while still attacking
            if (GameManager.playerType == "NINJA" && col.GetComponent<PlayerClassScript>().playerControllerScript.gameManager.specialAttInUse)
            {
                // Stopping the ninja here ends a dash that would otherwise carry it straight
                // through the portal.
                col.GetComponent<PlayerClassScript>().playerControllerScript.currentSpeed = 0;
            }

            // add score when touch the portal
            gameManager.AddScore();

            // swap character in player controller
            col.GetComponent<PlayerClassScript>().playerControllerScript.SwapCharacter();

            // change portal position
            SwapPosition();
        }
    }
}
