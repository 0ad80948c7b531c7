/*
 * A trigger at one end of the waitress's path. When she enters, it turns her around, hides her for
 * 1 to 4 seconds and sets the direction flags, then shows her, switches itself off and switches
 * the other trigger on.
 */
using UnityEngine;

public class WaiterssController : MonoBehaviour
{
    public GameObject waitress;
    public GameObject otherTrigger;
    public bool movingRight;
    public WaitressTrigger wTrigger;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Waitress"))
        {
            waitress.GetComponent<Transform>().rotation = Quaternion.Euler(0, -270, 0);
            waitress.SetActive(false);
            Invoke("TurnWaiterOn", Random.Range(1f, 4f));
            movingRight = true;
            wTrigger.movingLeft = false;
        }
    }

    void TurnWaiterOn()
    {
        waitress.SetActive(true);
        gameObject.SetActive(false);
        otherTrigger.SetActive(true);
    }
}
