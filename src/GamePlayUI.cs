/*
 * Handles the in-game pause, resume, restart and home buttons through Time.timeScale and scene
 * loads. Each physics step applies the equipped coin material from PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GamePlayUI : MonoBehaviour
{

	public GameObject pausePanel;
	public Text currScore;
	public Text highScore;
	public GameObject scorePausePanel;
	public AdNetworkScript ads;
	public Renderer inHandCoin;
	public Renderer throwhingCoin;
	public Material bronze,silver,gold;

	void FixedUpdate() {
		// The checks run bronze, then silver, then gold, so if several Equiped flags are 1 the
		// last match wins.
		if (PlayerPrefs.GetInt ("BronzeCoinEquiped", 0) == 1) {
			inHandCoin.material = bronze;
			throwhingCoin.material = bronze;
			print ("BronzeCoinEquiped is = " + PlayerPrefs.GetInt ("BronzeCoinEquiped"));
		}

		if (PlayerPrefs.GetInt ("SilverCoinEquiped", 0) == 1) {
			inHandCoin.material = silver;
			throwhingCoin.material = silver;
			print ("SilverCoinEquiped is = " + PlayerPrefs.GetInt ("SilverCoinEquiped")+" , " + PlayerPrefs.GetInt("SilverCoinBought"));
		}
		if (PlayerPrefs.GetInt ("GoldCoinEquiped", 0) == 1) {
			inHandCoin.material = gold;
			throwhingCoin.material = gold;
			print ("GoldCoinEquiped or bought is = " + PlayerPrefs.GetInt ("GoldCoinEquiped")+" , " + PlayerPrefs.GetInt("GoldCoinBought"));
		}
	}


	public void OnPause(){
		Time.timeScale = 0;
		pausePanel.SetActive (true);
		ads.ShowInterstitialFacebook ();

	}

	public void OnHome(){
		SceneManager.LoadScene ("MainMenu");
		pausePanel.SetActive (false);
		scorePausePanel.SetActive (false);
		Time.timeScale = 1;

	}

	public void OnResume(){
		pausePanel.SetActive (false);
		Time.timeScale = 1;
	}

	public void OnRestart(){
		// Zeroing Current first makes the reloaded scene start from 0. timeScale is reset because
		// it persists across scene loads.
		PlayerPrefs.SetInt ("Current", 0);
		SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
		pausePanel.SetActive (false);
		Time.timeScale = 1;
		currScore.text = "Score: 0";

	}
}
