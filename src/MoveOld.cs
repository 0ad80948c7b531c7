/*
 * A swipe control with the same drag logic as Move, but with a 40-pixel threshold and run from
 * Update. Shooting adds world-space force scaled by force (default 16). Four seconds later,
 * respawn picks one of three lanes at random and moves the ball and the button image using
 * matching entries of two parallel arrays; it resets the score whenever CheckBallPass did not flag
 * the throw.
 */
using UnityEngine;
using UnityEngine.UI;
public class MoveOld : MonoBehaviour
{
    public Rigidbody body;
    public float force = 16;

    public CheckBallPass pass;

    private bool allow;
    private bool check;
    private Vector3 mousePosition;
    private Vector3 startPos;
    private Vector3 startPosButton;
    float lastX;
    float deltaX;
    float startY;
    // Use this for initialization
    void Start()
    {
        startPos = body.gameObject.transform.position;
        startPosButton = this.transform.position;
        startY = this.transform.position.y;

        Physics.gravity = new Vector3(0, -40, 0);

    }

    public void move()
    {
        mousePosition = Input.mousePosition;

        if (mousePosition.y - startY >= 40)
        {
            mousePosition.z = this.transform.position.z;
            if (mousePosition.x > lastX)
                deltaX = deltaX + 1;

            else if (mousePosition.x < lastX)
                deltaX = deltaX - 1;
            lastX = mousePosition.x;
            this.transform.position = mousePosition;
            check = true;
        }
        else check = false;
    }


    public void pointerDown()
    {
        allow = true;
        startY = this.transform.position.y;
    }

    public void pointerUp()
    {
        allow = false;
        if (check)
        {
            Shoot();
            this.transform.position = startPosButton;
            deltaX = 0;
        }
        deltaX = 0;
    }

    /// <summary>
    /// Parallel arrays: entry i holds the ball's world x and the button's local x for lane i. Both
    /// need three entries to match Random.Range(0, 3).
    /// </summary>
    private float[] ballSpawnlocations = { -3.4f, -1f, 1.5f };
    private float[] buttonSpawnLocations = { -269f, 22.6f, 282f };

    void Update()
    {
        if (allow) move();
    }

    public void Shoot()
    {
        // World-space force: deltaX -3 with force 16 gives (-48, 960, 480).
        body.AddForce(new Vector3(deltaX, 60, 30) * force);
        this.GetComponent<UnityEngine.UI.Image>().enabled = false;
        Invoke("respawn", 4);
    }

    void respawn()
    {

        // The integer Random.Range excludes its upper bound, so index is 0, 1 or 2.
        int index = Random.Range(0, 3);
        Debug.Log(index);
        // Only x changes; y and z keep the body's start position.
        startPos.x = ballSpawnlocations[index];
        this.transform.localPosition = new Vector3(buttonSpawnLocations[index], this.transform.localPosition.y, this.transform.localPosition.z);
        body.gameObject.transform.position = startPos;
        body.isKinematic = true;
        body.isKinematic = false;
        if (!pass.updateScore)
        {
            pass.resetScore();
        }
        pass.updateScore = false;
        this.GetComponent<UnityEngine.UI.Image>().enabled = true;
    }

    void OnApplicationQuit()
    {
        PlayerPrefs.SetInt("Current", 0);
    }
}
