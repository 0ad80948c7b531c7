using UnityEngine;

/// <summary>
/// Instances work in pairs. intTrigger 0 is the entry trigger and 1 is the scoring trigger. Only
/// the scoring trigger resolves its references in Start.
/// </summary>
public class TriggerScore : MonoBehaviour {

	//creo la variable q mas adelante me tomara el valor para saber si s el primer a el ultimo
	public int intTrigger;

	//creo 1 por que es el inicio del incriptor
	public GameObject scoreboard;
	public Score scoreScript;
	//esta variable me dira si a entrado por lo menos al trigger trampa
	public bool into;

	//con esta variable y la accece a un bool
	public GameObject entraGo;
	public TriggerScore triggerEntra;

	//con esta estaro accediendo a limitacion

	public GameObject limit;
	public Limitation limitScript;

	//para el feedback
	public AudioClip netAudio;

	public GameObject hud;
	public HUD hudScript;

	// Use this for initialization
	void Start () {
	
		if (intTrigger == 1) {

			hudScript = hud.GetComponent<HUD> ();
		
			scoreScript = scoreboard.GetComponent<Score> ();

			triggerEntra = entraGo.GetComponent<TriggerScore> ();

			limitScript = limit.GetComponent<Limitation> ();
		}

	}

	// Update is called once per frame
	void Update () {
			
	}

	void OnTriggerEnter(Collider c)
	{
		//primer trigger
		if (intTrigger == 0 && c.GetComponent<Collider> ().gameObject.layer == 8) 
		{
			into = true;
		
		}

		//segundo trigger
		if (intTrigger == 1 && c.GetComponent<Collider> ().gameObject.layer == 8 && triggerEntra.into) 
		{
			GetComponent<AudioSource> ().clip = netAudio;
			GetComponent<AudioSource> ().Play ();
			if (limitScript.doble == true) {

				//hago cero una bool
				triggerEntra.into = false;
				hudScript.FeedbackDoble ();

				scoreScript.PlusScore (2);
			}
			if (limitScript.triple == true) {

				triggerEntra.into = false;
				hudScript.FeedbackTriple ();
				scoreScript.PlusScore (3);
			}

		}





	}
}
