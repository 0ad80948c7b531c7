/*
 * Runs the main menu. Level buttons write which level is active and raise CurrentReset in
 * PlayerPrefs, then load the matching scene asynchronously. Update keeps the level 2 and 3 buttons
 * locked or unlocked from the Level2Clear and Level3Clear flags written when a level ends. The
 * coin buttons open an equip or buy panel depending on whether that coin was bought.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
	public GameObject levelSelection;
	public GameObject lockimg2;
	public GameObject lockimg3;

	public GameObject equipGoldpanel;
	public GameObject equipSilverpanel;

	public GameObject buyGoldpanel;
	public GameObject buySilverpanel;

	public Button lvl2;
	public Button lvl3;

	public string name;

	public GameObject loadingScreen;
	public AudioSource coinToss;
	public AudioSource mMBg;
	public Animation Player;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Unset keys read as 0, so on a fresh install both levels show as locked.
		if (PlayerPrefs.GetInt ("Level2Clear") == 1) {

			lockimg2.SetActive(false);
			lvl2.interactable = true;
		}

		if (PlayerPrefs.GetInt ("Level3Clear") == 1) {

			lockimg3.SetActive(false);
			lvl3.interactable = true;
		}

		if (PlayerPrefs.GetInt ("Level2Clear") == 0) {

			lockimg2.SetActive(true);
			lvl2.interactable = false;
		}

		if (PlayerPrefs.GetInt ("Level3Clear") == 0) {

			lockimg3.SetActive(true);
			lvl3.interactable = false;

		}

	}

	public void OnPlay(){
		levelSelection.SetActive (true);
		Player.Stop ();
	}

	public void OnRateUs()
	{
		Application.OpenURL("market://details?id=com.quavolio.flip.coin.expert");
	}

	public void OnMoreApps()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=QUAVOLIO+LLC");
	}

	public void OnLevel1()
	{
		mMBg.Stop ();
		loadingScreen.SetActive(true);		
		name = "MainScene";
		// The flags below are written after the load starts; LoadSceneAsync finishes on a later
		// frame, so they are in place before the new scene's scripts read them.
		StartCoroutine(LoadScene(name));

		PlayerPrefs.SetInt ("Level2", 0);
		PlayerPrefs.SetInt ("Level3", 0);


		PlayerPrefs.SetInt ("Level1", 1);
		PlayerPrefs.SetInt ("CurrentReset", 1);

	}

	public void OnLevel2()
	{
		mMBg.Stop ();
		loadingScreen.SetActive(true);
		name = "CafeLevel";
		StartCoroutine(LoadScene(name));


		PlayerPrefs.SetInt ("Level1", 0);
		PlayerPrefs.SetInt ("Level3", 0);

		PlayerPrefs.SetInt ("Level2", 1);
		PlayerPrefs.SetInt ("CurrentReset", 1);

	}

	public void OnLevel3()
	{
		mMBg.Stop ();
		loadingScreen.SetActive(true);
		name = "Carnival";
		StartCoroutine(LoadScene(name));

		PlayerPrefs.SetInt ("Level2", 0);
		PlayerPrefs.SetInt ("Level1", 0);
		PlayerPrefs.SetInt ("Level3", 1);
		PlayerPrefs.SetInt ("CurrentReset", 1);


	}
	/// <summary>
	/// Starts the async load without tracking its progress; the coroutine ends after one frame.
	/// </summary>
	IEnumerator LoadScene(string sceneName)
	{
		SceneManager.LoadSceneAsync(sceneName);

		yield return null;

	}
	void StopLoading(){
		loadingScreen.SetActive(false);
		return;
	}

	public void OnLevelSelectionBack()
	{
		mMBg.Play ();
		coinToss.Play ();
		Player.Play ();
	}

	/// <summary>
	/// SilverCoinBought of 1 opens the equip panel; any other value opens the buy panel.
	/// </summary>
	public void OnSilver(){
		if (PlayerPrefs.GetInt ("SilverCoinBought") == 1) {
			equipSilverpanel.SetActive (true);
		} else {
			buySilverpanel.SetActive (true);
		}
	}

	public void OnGold(){

		if (PlayerPrefs.GetInt ("GoldCoinBought") == 1) {
			equipGoldpanel.SetActive (true);
		} else {
			buyGoldpanel.SetActive (true);
		}
	}

}
