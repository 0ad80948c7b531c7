/*
 * Walks the object forward at 4 units per second until a collider named Coin hits it. A hit plays
 * a sound and sets the Hit or Hit2 animator flag according to the two triggers' direction flags.
 * Three seconds later it clears both flags and resumes walking.
 */
using UnityEngine;

public class Waitress : MonoBehaviour
{

    public WaiterssController WC;
    public WaitressTrigger WT;
    public bool coinHit = false;

    public AudioSource heyyy;

    // Update is called once per frame
    void Update()
    {
        if(!coinHit)
            gameObject.transform.Translate(0, 0, 4 * Time.deltaTime);

    }

    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.name == "Coin")
        {
            coinHit = true;
            heyyy.Play();
            if (WC.movingRight)
            {
                gameObject.GetComponent<Animator>().SetBool("Hit", true);
            }
            if (WT.movingLeft)
            {
                gameObject.GetComponent<Animator>().SetBool("Hit2", true);
            }


            Invoke("BackToMoving", 3);
        }
    }

    void BackToMoving()
    {
        coinHit = false;
        gameObject.GetComponent<Animator>().SetBool("Hit2", false);
        gameObject.GetComponent<Animator>().SetBool("Hit", false);
    }
}
