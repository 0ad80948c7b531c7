/*
 * Menu button that highlights on hover and acts on click by its escudo value: 20 to 23 play menu
 * transition animations, and 0 to 13 start the game by removing the menu, its content and the main
 * camera, giving the HUD this team's texture and spawning the player at startPosition.
 */
using UnityEngine;

public class TeamSelection : MonoBehaviour {

	public int escudo;

	int i;
	public Texture2D escudoUnico;

	public GameObject hud;
	public HUD hudScript;

	public GameObject player;
	public Transform startPosition;

	public Material material; 

	public GameObject menuEntero;

	public SoundManager soundScript;

	public GameObject contentMenu;
	// Use this for initialization
	void Start () {
		// Start expects the main camera to carry a SoundManager and hud to carry a HUD.
		soundScript = Camera.main.GetComponent<SoundManager> ();
		Cursor.visible = true;
		hudScript = hud.GetComponent<HUD> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseOver()
	{
		// OnMouseOver runs every frame while hovered, so i works as a latch: the green colour and
		// sound 0 fire once until OnMouseExit resets i to 0.
		if (i < 1) {
			GetComponent<Renderer> ().material.color = Color.green;
			soundScript.PlaySound (0, 0.5f);
			i++;
		}
	}

	void OnMouseExit()
	{
		// Team buttons (0 to 13) go back to grey; every other button goes back to white.
		if (escudo >= 0 && escudo <= 13) {
			GetComponent<Renderer> ().material.color = Color.grey;
		} else {
			GetComponent<Renderer> ().material.color = Color.white;
		}

		i = 0;

	}


	void OnMouseDown()
	{
		soundScript.PlaySound (1, 0.5f);
		if (escudo == 20) {
			
			menuEntero.GetComponent<Animation> ().Play ("AnimacionAEscudos");
		}
		if (escudo == 21) {
			menuEntero.GetComponent<Animation> ().Play ("MenuAIns");
		}
		if (escudo == 22) {
			menuEntero.GetComponent<Animation> ().Play ("DeEscudoAMenu");
		}
		if (escudo == 23) {
			menuEntero.GetComponent<Animation> ().Play ("DeInsAMenu");
		}
		if (escudo >= 0 && escudo <= 13) {

			// For escudo 5, for example, all three objects are destroyed and the game is flagged
			// as started.
			Destroy (menuEntero.gameObject);
			Destroy (contentMenu.gameObject);
			Destroy (Camera.main.gameObject);
			hudScript.GameStarted = true;
			hudScript.escudo = escudoUnico;
			Instantiate (player, startPosition.position, transform.rotation);
			// Replaces the prefab reference with the first object tagged "Player" found in the
			// scene.
			player = GameObject.FindWithTag ("Player");
			
		}
	}
}
