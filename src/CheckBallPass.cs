/*
 * Counts coins entering this trigger, keeps the running count and per-level high scores in
 * PlayerPrefs, and advances the scene through reward stages as the shared Current value reaches
 * set numbers. OnTriggerEnter scores for whichever Level flag is 1, plays a short celebration and
 * opens milestone panels. The panel handlers then swap props, restore timeScale and set the stage
 * flags that gate the next milestone. The menu writes the Level flags and CurrentReset before the
 * scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CheckBallPass : MonoBehaviour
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

	/// <summary>
	/// Stage flags, all false on each scene load: jugOn after the first congrats, subLvlComplete
	/// after the sub-level panel, pinkglassOn once the pink glass appears, and lvlCompletebool once
	/// a level-complete handler runs.
	/// </summary>
	bool jugOn,pinkglassOn,subLvlComplete,lvlCompletebool;


	public bool lvl1Current = true, lv21Current = true, lv31Current = true;

	public Slider watchTime;
	public GameObject videoPanel;
	public bool isWatchVideoPanel;
	public AdNetworkScript ads;


	// Use this for initialization
	void Start () {

	

		// If several Level flags are 1, the later blocks overwrite the text, so level 3's high
		// score wins.
		if (PlayerPrefs.GetInt("Level1") == 1) {
		
			highscore.text = "HIGHSCORE: " + PlayerPrefs.GetInt("Score1", 0).ToString();

		}
		if (PlayerPrefs.GetInt("Level2") == 1) {

			highscore.text = "HIGHSCORE: " + PlayerPrefs.GetInt("Score2",0).ToString();

		}
		if (PlayerPrefs.GetInt("Level3") == 1) {

			highscore.text = "HIGHSCORE: " + PlayerPrefs.GetInt("Score3", 0).ToString();

		}

	}
		
	void OnTriggerEnter(Collider col){

		if (PlayerPrefs.GetInt ("Level1") == 1) {

			// CurrentReset is raised by the menu's level buttons, so the first trigger of a visit
			// zeroes the count left from earlier play.
			if (PlayerPrefs.GetInt ("CurrentReset") == 1) {

				PlayerPrefs.SetInt ("Current", 0);
				PlayerPrefs.SetInt ("CurrentReset", 0);

			}

			if (col.gameObject.name == "Coin") {
			
				// Current is shared by all levels; Current1 is the copy the score label shows.
				PlayerPrefs.SetInt ("Current", PlayerPrefs.GetInt ("Current") + 1);
				PlayerPrefs.SetInt ("Current1", PlayerPrefs.GetInt ("Current"));


				score.text = "SCORE: " + PlayerPrefs.GetInt("Current1",0).ToString();


			}



			// Runs on every entry, coin or not; e.g. after a coin makes Current and Current1 5
			// while Score1 is 4, Score1 becomes 5.
			if (PlayerPrefs.GetInt ("Current",0) > PlayerPrefs.GetInt ("Score1"))  {

				PlayerPrefs.SetInt ("Score1", PlayerPrefs.GetInt("Current1"));
				highscore.text = "HIGHSCORE: " + PlayerPrefs.GetInt("Score1").ToString();
				print ("in high score update");

			}

		}

		if (PlayerPrefs.GetInt ("Level2") == 1) {

			if (PlayerPrefs.GetInt ("CurrentReset") == 1) {

				PlayerPrefs.SetInt ("Current", 0);
				PlayerPrefs.SetInt ("CurrentReset", 0);

			}

			if (col.gameObject.name == "Coin") {

				PlayerPrefs.SetInt ("Current", PlayerPrefs.GetInt ("Current") + 1);
				PlayerPrefs.SetInt ("Current2", PlayerPrefs.GetInt ("Current"));

			
				score.text = "SCORE: " + PlayerPrefs.GetInt("Current2",0).ToString();


			}



			if (PlayerPrefs.GetInt ("Current2", 0) > PlayerPrefs.GetInt ("Score2", 0)) {

				PlayerPrefs.SetInt ("Score2", PlayerPrefs.GetInt ("Current2", 0));
				highscore.text = "HIGHSCORE: " + PlayerPrefs.GetInt("Score2",0).ToString();

			}


		}
		if (PlayerPrefs.GetInt ("Level3") == 1) {

			if (PlayerPrefs.GetInt ("CurrentReset") == 1) {

				PlayerPrefs.SetInt ("Current", 0);
				PlayerPrefs.SetInt ("CurrentReset", 0);

			}

			if (col.gameObject.name == "Coin") {
				print("IN LVL 3 IF Current is = " + PlayerPrefs.GetInt ("Current", 0) + 1);
				PlayerPrefs.SetInt ("Current3", PlayerPrefs.GetInt ("Current", 0));

				score.text = "SCORE: " + PlayerPrefs.GetInt ("Current3", 0).ToString ();


			}



			if (PlayerPrefs.GetInt ("Current3", 0) > PlayerPrefs.GetInt ("Score3", 0)) {

				PlayerPrefs.SetInt ("Score3", PlayerPrefs.GetInt ("Current3", 0));
				highscore.text = "HIGHSCORE: " + PlayerPrefs.GetInt("Score3",0).ToString();

			}


		}


		updateScore = true;
		singer.GetComponent<Animator> ().SetBool ("Point", true);

		singer1.GetComponent<Animator> ().SetBool ("Point", true);

		talkingGirl.GetComponent<Animator> ().SetBool ("Point", true);
		songBG.Pause ();
		cheers.Play ();
		onPointParticles.Play ();

		// Invoke uses scaled time, so if a milestone below sets timeScale to 0, this reset of
		// animations and music waits until a handler restores it.
		Invoke ("AnimationsOff", 2);


		// Milestones on Current are 1 and 2 for praise text, 3 for the first congrats, 8 for the
		// sub-level panel, 11 for the second congrats, 14 for the almost-there banner and 17 for
		// level complete. The stage flags keep each later one from firing before the earlier panel
		// has been confirmed.
		if (PlayerPrefs.GetInt ("Current") == 1) {
			GreatText.SetActive (true);
			GreatText.GetComponent<Animation> ().Play ();
		}

		if (PlayerPrefs.GetInt ("Current") == 2) {
			AwesomText.SetActive (true);
			AwesomText.GetComponent<Animation> ().Play ();
		}

		if (PlayerPrefs.GetInt ("Current") == 3 && !jugOn) {
			congratsPannel.SetActive (true);

		}

		if (PlayerPrefs.GetInt ("Current") == 8 && !subLvlComplete) {
			subLevelComplete.SetActive (true);
			jugOn = false;

		}

		if (PlayerPrefs.GetInt ("Current") == 11 && subLvlComplete && !pinkglassOn) {
			glass.SetActive (false);
			newItemParticle.Play ();
			congratsPannel.SetActive (true);

		}

		if (PlayerPrefs.GetInt ("Current") == 14 && pinkglassOn) {
			almostTherePannel.SetActive (true);
			Invoke ("GoawayPannel", 3f);

		}

		if (PlayerPrefs.GetInt ("Current") == 17 && pinkglassOn && !lvlCompletebool) {

			LevelComplete.SetActive (true);
			// The pause freezes physics and the pending 2 s AnimationsOff call until a
			// level-complete handler sets timeScale back to 1.
			Time.timeScale = 0f;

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

	/// <summary>
	/// The first call turns the glass into the jug. Once subLvlComplete is set, the same call
	/// continues to the pink glass and sets pinkglassOn, which unlocks the 14 and 17 milestones.
	/// </summary>
	public void OnCongratsOK(){
		Time.timeScale = 1;
		
		newItemParticle.Play();

		glass.SetActive(false);
		jug.SetActive(true);
		jugOn = true;

		if (subLvlComplete && jugOn) {
			glass.SetActive(false);
			pinkGlass.SetActive(true);
			jug.SetActive(false);

			pinkglassOn = true;
		}

	}

	/// <summary>
	/// Replaces this club with clubPrefab and re-shows the glass. It sets subLvlComplete, which
	/// stops the 8 milestone from repeating and enables the 11 one, then shows an interstitial ad.
	/// </summary>
	public void OnSubLevelCongratsOK()
	{
		jug.SetActive(false);
		thisClub.SetActive(false);

		clubPrefab.SetActive(true);
		glass.SetActive(true);
		Time.timeScale = 1;
		subLvlComplete = true;

		ads.ShowInterstitialFacebook();
	}

	void GoawayPannel(){

		almostTherePannel.GetComponent<Animation> ().Play ();
	}

	/// <summary>
	/// Moves progress to level 2: zeroes Current, leaves only Level2 set and unlocks it in the menu
	/// through Level2Clear. It then loads the cafe scene and shows an ad unless isAddspurchased is
	/// 1.
	/// </summary>
	public void OnLvlCompleteClubOK(){

		Time.timeScale = 1;

		lvlCompletebool = true;
		PlayerPrefs.SetInt ("Current", 0);
		PlayerPrefs.SetInt ("Level2", 1);

		PlayerPrefs.SetInt ("Level1", 0);
		PlayerPrefs.SetInt ("Level3", 0);


		if (lvlCompletebool) {
			PlayerPrefs.SetInt("Level2Clear" , 1);
			SceneManager.LoadScene ("CafeLevel");
			Invoke("LvlCompleteBool",5);
		}

		if (PlayerPrefs.GetInt ("isAddspurchased", 0) == 0) {
			ads.ShowInterstitialFacebook ();
		}
	}

	/// <summary>
	/// Same steps for level 3, using Level3Clear and the Carnival scene.
	/// </summary>
	public void OnLvlCompleteCafeOK(){

		Time.timeScale = 1;

		lvlCompletebool = true;	
		PlayerPrefs.SetInt ("Current", 0);
		PlayerPrefs.SetInt ("Level3", 1);
		PlayerPrefs.SetInt ("Level2", 0);

		PlayerPrefs.SetInt ("Level1", 0);


		if (lvlCompletebool) {
			PlayerPrefs.SetInt("Level3Clear" , 1);
			SceneManager.LoadScene ("Carnival");
			Invoke("LvlCompleteBool",5);
		}

		if (PlayerPrefs.GetInt ("isAddspurchased", 0) == 0) {
			ads.ShowInterstitialFacebook ();
		}
	}


	void LvlCompleteBool(){
		lvlCompletebool = false;
	}

	/// <summary>
	/// Saves the same level 2 progress and unlock as OnLvlCompleteClubOK without loading a scene.
	/// </summary>
	public void OnLvlCompltClubCancel(){

		Time.timeScale = 1;
		lvlCompletebool = true;
		PlayerPrefs.SetInt ("Current", 0);
		PlayerPrefs.SetInt ("Level2", 1);

		PlayerPrefs.SetInt ("Level1", 0);
		PlayerPrefs.SetInt ("Level3", 0);
		if (lvlCompletebool) {
			PlayerPrefs.SetInt("Level2Clear" , 1);
			Invoke("LvlCompleteBool",5);
		}

		if (PlayerPrefs.GetInt ("isAddspurchased", 0) == 0) {
			ads.ShowInterstitialFacebook ();
		}
	}

	/// <summary>
	/// Level 3 counterpart of the cancel handler above.
	/// </summary>
	public void OnLvlCompltCafeCancel(){
		Time.timeScale = 1;
		lvlCompletebool = true;
		PlayerPrefs.SetInt ("Current", 0);
		PlayerPrefs.SetInt ("Level3", 1);
		PlayerPrefs.SetInt ("Level2", 0);

		PlayerPrefs.SetInt ("Level1", 0);
		if (lvlCompletebool) {
			PlayerPrefs.SetInt("Level3Clear" , 1);
			Invoke("LvlCompleteBool",5);
		}

		if (PlayerPrefs.GetInt ("isAddspurchased", 0) == 0) {
			ads.ShowInterstitialFacebook ();
		}
	}

	public void OnGameCompleteOK()
	{
		Time.timeScale = 1;
	}

}
