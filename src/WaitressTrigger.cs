/*
 * Works like WaiterssController for the other end of the path. On entry it faces the waitress to
 * -90 degrees, hides her for 1 to 4 seconds, sets movingLeft, clears movingRight and hands over to
 * the other trigger.
 */
using UnityEngine;

public class WaitressTrigger : MonoBehaviour
{

    public GameObject waitress;
    public GameObject otherTrigger;
    public bool movingLeft;
    public WaiterssController wC;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Waitress"))
        {
            waitress.GetComponent<Transform>().rotation = Quaternion.Euler(0, -90, 0);
            waitress.SetActive(false);
            Invoke("TurnWaiterOn", Random.Range(1f, 4f));
            movingLeft = true;
            wC.movingRight = false;
        }
    }

    void TurnWaiterOn()
    {
        waitress.SetActive(true);
        gameObject.SetActive(false);
        otherTrigger.SetActive(true);
    }
}
