/*
 * Counts coins in one shared Current value with a single Score high score in PlayerPrefs, and
 * advances the props automatically at milestones rather than through panel buttons. OnCongratsOK
 * and OnSubLevelCongratsOK zero Current, so each threshold counts coins since the previous stage.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinCheckForCarnival : MonoBehaviour
{

	public Text score;
	public Text highscore;
	int count;
	public bool updateScore;
	public Animator singer;
	public Animator singer1;
	public Animator talkingGirl;

	public AudioSource cheers;
	public AudioSource songBG;

	public GameObject glass;
	public GameObject jug;
	public GameObject pinkGlass;

	public GameObject clubPrefab;
	public GameObject thisClub;

	public GameObject congratsPannel;
	public GameObject subLevelComplete;
	public GameObject LevelComplete;

	public GameObject GreatText;
	public GameObject AwesomText;

	public GameObject almostTherePannel;

	public ParticleSystem onPointParticles, newItemParticle;

	bool jugOn,pinkglassOn,subLvlComplete,lvlCompletebool;
	// Use this for initialization
	void Start () {

		highscore.text = "HIGHSCORE: " + PlayerPrefs.GetInt("Score",0).ToString();

	}



	void OnTriggerEnter(Collider col){
	
		if (col.gameObject.name == "Coin") {
			PlayerPrefs.SetInt ("Current", PlayerPrefs.GetInt ("Current", 0) + 1);
		}


		if (PlayerPrefs.GetInt ("Current",0) > PlayerPrefs.GetInt ("Score",0))  {
		
			PlayerPrefs.SetInt ("Score", PlayerPrefs.GetInt("Current",0) );
			highscore.text = "HIGHSCORE: " + PlayerPrefs.GetInt("Score",0).ToString();

		}

		score.text = "SCORE: " + PlayerPrefs.GetInt("Current",0).ToString();

		updateScore = true;
		singer.GetComponent<Animator> ().SetBool ("Point", true);

		singer1.GetComponent<Animator> ().SetBool ("Point", true);

		talkingGirl.GetComponent<Animator> ().SetBool ("Point", true);
		songBG.Pause ();
		cheers.Play ();
		onPointParticles.Play ();

		Invoke ("AnimationsOff", 2);


		if (PlayerPrefs.GetInt ("Current") == 1) {
			GreatText.SetActive (true);
			GreatText.GetComponent<Animation> ().Play ();
		}

		if (PlayerPrefs.GetInt ("Current") == 2) {
			AwesomText.SetActive (true);
			AwesomText.GetComponent<Animation> ().Play ();
		}

		// Traced: 3 coins turn the glass into the jug after 1 s and zero Current. 5 more run the
		// sub-level swap at once and zero it again. 3 more lead to the pink glass. With the pink
		// glass, 3 shows the almost-there banner and 6 completes the level: 3 + 5 + 3 + 6 = 17
		// coins.
		if (PlayerPrefs.GetInt ("Current") == 3 && !jugOn) {
			newItemParticle.Play ();
			Invoke("OnCongratsOK",1.0f);
		}

		if (PlayerPrefs.GetInt ("Current") == 5 && !subLvlComplete) {
			OnSubLevelCongratsOK ();
			jugOn = false;
		}

		if (PlayerPrefs.GetInt ("Current") == 3 && subLvlComplete && !pinkglassOn) {
			glass.SetActive (false);
			newItemParticle.Play ();
			Invoke("OnCongratsOK",1.0f);

		}

		if (PlayerPrefs.GetInt ("Current") == 3 && pinkglassOn) {
			almostTherePannel.SetActive (true);
			Invoke ("GoawayPannel", 3f);

		}

		if (PlayerPrefs.GetInt ("Current") == 6 && pinkglassOn) {
			// Level1Complate is written on each hit at 6 with the pink glass. lvlCompletebool, set
			// by OnLvlCompleteOK, only keeps the panel and pause from reappearing.
			PlayerPrefs.SetInt("Level1Complate",1);
			if (!lvlCompletebool) {
				LevelComplete.SetActive (true);

				Time.timeScale = 0;
			}

		}

	
	}



	public void resetScore(){
	

		PlayerPrefs.SetInt ("Current", 0);
		score.text = "Score: 0";
	}

	void AnimationsOff(){
		singer.GetComponent<Animator> ().SetBool ("Point", false);
		singer1.GetComponent<Animator> ().SetBool ("Point", false);
		talkingGirl.GetComponent<Animator> ().SetBool ("Point", false);
		songBG.Play ();

	}

	public void OnCongratsOK(){
		Time.timeScale = 1;
		glass.SetActive(false);
		jug.SetActive(true);


		// Zeroing Current restarts the count for the next stage. The check below upgrades to the
		// pink glass once the sub-level stage is done.
		PlayerPrefs.SetInt ("Current", 0);
		jugOn = true;
		if (subLvlComplete && jugOn) {
			glass.SetActive(false);
			pinkGlass.SetActive(true);
			jug.SetActive(false);
			pinkglassOn = true;

		}



	}

	public void OnSubLevelCongratsOK()
	{
		

		jug.SetActive(false);
		thisClub.SetActive(false);

		clubPrefab.SetActive(true);
		glass.SetActive(true);
		Time.timeScale = 1;
		subLvlComplete = true;
		PlayerPrefs.SetInt ("Current", 0);
	}

	void GoawayPannel(){

		almostTherePannel.GetComponent<Animation> ().Play ();
	}

	public void OnLvlCompleteOK(){

		Time.timeScale = 1;

		lvlCompletebool = true;

	}
}
