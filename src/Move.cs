/*
 * Drives a swipe-to-toss control. A UI image follows the pointer while it is held. On release, a
 * rigidbody is placed at a fixed local spot and pushed up and forward, with the sideways part
 * taken from how often the pointer moved left or right. Four seconds later respawn restores the
 * hand and coin objects; if CheckBallPass did not flag a score, it saves the current score, resets
 * it and opens a timed video-offer panel. FixedUpdate runs the drag, counts that panel down and
 * reacts to the VideoWatched and swipeOff PlayerPrefs flags.
 */
using UnityEngine;
using UnityEngine.UI;
public class Move : MonoBehaviour
{
    public Rigidbody body;
    private float force;
    public float forceDivisor;
    public CheckBallPass pass;
    private bool allow;
    private bool check;
    private Vector3 mousePosition;
    private Vector3 startPos;
    private Vector3 startPosButton;
    float lastX;
    /// <summary>
    /// deltaX is a step count, not a distance: each drag sample that lands right of lastX adds 1,
    /// and each that lands left subtracts 1.
    /// </summary>
    float deltaX;
    float startY;
    public PhysicMaterial initial;
    public PhysicMaterial inGame;
    public GameObject hand;
    public GameObject hand2;
    public GameObject inhandCoin;
    public GameObject coin;
    public AudioSource jump;
    public Transform[] spawningPoints;

    public GameObject videoPanel;
    public bool isWatchVideoPanel;
    public Slider watchTime;
    public Text score;

    public AdNetworkScript ads;

    public GameObject swipeHand;
    public GameObject swipeText;
    void Start ()
    {
        startPos = body.gameObject.transform.position;
        startPosButton = this.transform.position;
        startY = this.transform.position.y;

        // Overrides the body's scene position at start; startPos above keeps the scene's own
        // value.
        body.gameObject.transform.position = new Vector3(-1f, 3.07f, -1.66f);
        force = 23f;
        // Sets gravity for every rigidbody in the scene, not only this body.
        Physics.gravity = new Vector3(0, -40, 0);
    }

    public void move()
    {
        mousePosition = Input.mousePosition;

        // A drag counts only once the pointer is at least 80 pixels above startY; below that,
        // check stays false, so release does not shoot. For example, startY 100 with the pointer
        // at 170 gives 70, so no shot.
        if (mousePosition.y - startY >= 80)
        {
            mousePosition.z = this.transform.position.z;
            if (mousePosition.x > lastX)
                deltaX = deltaX + 1;
            
            else if (mousePosition.x < lastX)
                deltaX = deltaX - 1;
            lastX = mousePosition.x;
            // The image jumps to the raw screen-space pointer position, keeping its own z.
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
        if(check)
        {
            Shoot();
            this.transform.position = startPosButton;
            deltaX = 0;
           }
        // deltaX is cleared on every release, shot or not, so the next swipe counts from zero.
        deltaX = 0;
    }
   
    void FixedUpdate()
    {
        if (allow) move();
        
        if(isWatchVideoPanel)
        {
            videoPanel.SetActive(true);
            // Inside FixedUpdate, Time.deltaTime returns the fixed step, so the slider drops by
            // about one unit per second; the panel closes only when the value equals 0.
            watchTime.value -= 1 * Time.deltaTime;
            if(watchTime.value == 0)
            {
                videoPanel.SetActive(false);
                isWatchVideoPanel = false;
                watchTime.value = watchTime.maxValue;
                PlayerPrefs.SetInt("VideoWatched", 0);
            }
        }
        
        // A VideoWatched value of 1 restores the score that respawn stored in CurrentSaved before
        // resetting it.
        if (PlayerPrefs.GetInt("VideoWatched") == 1)
        {
            PlayerPrefs.SetInt("Current", PlayerPrefs.GetInt("CurrentSaved"));
            score.text = "SCORE: " + PlayerPrefs.GetInt("Current", 0).ToString();
            PlayerPrefs.SetInt("VideoWatched", 0);
            videoPanel.SetActive(false);
        }

        if (PlayerPrefs.GetInt("swipeOff") == 1)
        {
            swipeHand.SetActive(false);
            swipeText.SetActive(false);
        }
    }

    public void Shoot()
    {
        PlayerPrefs.SetInt("swipeOff", 1);
        // Places the body at the same local spot respawn uses, so every throw starts from one
        // point.
        body.gameObject.transform.localPosition = new Vector3(8.48f, -1.44f, 5.8f);
        body.isKinematic = true;
        body.isKinematic = false;
        hand.SetActive(false);
        inhandCoin.SetActive(false);
        hand2.SetActive(true);
        coin.SetActive(true);
        body.gameObject.GetComponent<MeshCollider>().material = inGame;
        // The force is applied in the body's local frame: deltaX 5 with force 23 gives (115, 1380,
        // 690).
        body.AddRelativeForce(new Vector3( deltaX * 1f, 60, 30) * force);
        animateCamera();
        jump.Play();
        this.GetComponent<UnityEngine.UI.Image>().enabled = false;
        // respawn is invoked by name after 4 seconds, so renaming that method requires changing
        // this string too.
        Invoke("respawn", 4);
    }

    void respawn()
    {

        // index is fixed at 0 here, so force becomes 23 and spawningPoints[0] is used; the later
        // checks for 1 to 3 do not match.
        int index = 0;
        if (index == 0)
            force = 23;

        if (index == 1)
            force = 25;

        if (index == 2)
            force = 25;

        if (index == 3)
            force = 27;

        // Moves the body's parent, the same transform animateCamera tweens, to the spawn point,
        // then resets the body's local pose under it.
        body.gameObject.transform.parent.transform.position = spawningPoints[index].position;
        body.gameObject.transform.parent.transform.rotation = spawningPoints[index].rotation;
        body.gameObject.transform.localPosition = new Vector3(8.48f, -1.44f, 5.8f);
        body.gameObject.transform.localEulerAngles = new Vector3(0, 0, 0);

        body.gameObject.GetComponent<MeshCollider>().material = initial;
        hand.SetActive(true);
        hand2.SetActive(false);
        coin.SetActive(false);
        inhandCoin.SetActive(true);

        body.isKinematic = true;
        body.isKinematic = false;
        // A false updateScore means CheckBallPass did not count the throw; a non-zero score is
        // then saved to CurrentSaved and reset, and the video panel is opened.
        if (!pass.updateScore)
        {
            if(PlayerPrefs.GetInt("Current") != 0)
            {
                print("in update bool watchvdeo is = " + isWatchVideoPanel);
                isWatchVideoPanel = true;
                PlayerPrefs.SetInt("CurrentSaved", PlayerPrefs.GetInt("Current"));
                pass.resetScore();
            }
        }
        // Cleared on every respawn, so the next throw starts unflagged.
        pass.updateScore = false;
        this.GetComponent<UnityEngine.UI.Image>().enabled = true;
    }

    void animateCamera()
    {
        // Tweens the body's parent up by 2 over 0.7 s. animateCameraBack starts 0.3 s later from
        // wherever the parent is at that moment, so the drop of 2 is measured from a partly raised
        // position.
        Transform camera = body.transform.parent;
        iTween.MoveTo(body.transform.parent.gameObject, new Vector3(camera.position.x, camera.position.y + 2, camera.position.z), 0.7f);

        Invoke("animateCameraBack", 0.3f);
    }

    void animateCameraBack()
    {
        Transform camera = body.transform.parent;
        iTween.MoveTo(body.transform.parent.gameObject, new Vector3(camera.position.x, camera.position.y - 2, camera.position.z), 1.1f);
    }

    void OnApplicationQuit()
    {
        // Clears the current score on quit.
        PlayerPrefs.SetInt("Current", 0);
    }

    public void OnWatchUs()
    {
        ads.ShowUnityRewaredVideoAD();
        isWatchVideoPanel = false;
        // Refills the countdown to 5, while the timeout path in FixedUpdate refills it to the
        // slider's maxValue.
        watchTime.value = 5;
    }

    public void OnWatchVideoCancel()
    {
        PlayerPrefs.SetInt("VideoWatched", 0);
        isWatchVideoPanel = false;
        videoPanel.SetActive(false);
        watchTime.value = 5;
    }
}
