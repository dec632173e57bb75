using UnityEngine;
using System;

public class MMControlNFL : MonoBehaviour {

	public Statistics statistics;

	public static MMControlNFL instantiate;

	public TextMesh playerLevelLabel;

	public GameObject playerLevelFill;

	public GameObject timeAttactLockText;

	public GameObject shopPopup;

	public GameObject settingsPopup;

	public GameObject statisticsPopup;

	public GameObject statisticsList;

	public GameObject noInternetPopup;

	public GameObject thanksVideoPopup;

	public GameObject TimeAttackUnlockedPopup;

	public GameObject ExitPopup;

	public TextMesh musicText;

	public TextMesh soundText;

	public Material gray;

	private enum GameMode {
		None,
		Training,
		Multi,
		Championship,
		Challenge
	}

	private GameMode mode = GameMode.None;

	private string[]PlayerLevelName = new string[]{
		"Level1" ,
		"Level2" ,
		"Level3" ,
		"Level4",
		"Level5" };

	void Awake () {
	
		Application.targetFrameRate = 60;

		instantiate = this;

		PlayerLevelSet();

		if(GlobalController.instantiate.musicEnabled == true){
			musicText.text = "ON";
		}
		else{
			musicText.text = "OFF";
		}

		if(GlobalController.instantiate.soundEnabled == true){
			soundText.text = "ON";
		}
		else{
			soundText.text = "OFF";
		}

		statistics.InitStats();
		iTween.FadeTo(statisticsList,iTween.Hash(
			"alpha",0,
			"time",0
		));

		if(GlobalController.instantiate.showUnlockPopup == true){
			GlobalController.instantiate.showUnlockPopup = false;
			TAUnlockedPopup();
		}

		AdController.ac.canAddsShow=true;
		try{
			AdController.ac.OnReloaded();
		}catch{}
	
	}

	void Update(){

		if(Input.GetKeyDown(KeyCode.Escape)){

			if(GlobalController.instantiate.noInternetPopup == true){
				HideNoInternetPopup();
			}

			else if(GlobalController.instantiate.shopEnabled == true){
				HideShop();
			}

			else if(GlobalController.instantiate.settingsEnabled == true){
				HideSettings();
			}

			else if(GlobalController.instantiate.thanksVideo == true){
				HideThanksVideo();
			}

			else if(GlobalController.instantiate.TAUnlockedPopup == true){
				HideTAUnlockedPopup();
			}

			else if(GlobalController.instantiate.statisticsEnabled == true){
				HideStatistics();
			}

			else if(ExitPopup.activeSelf == false){
				ShowExitPopup();
			}

			else if(ExitPopup.activeSelf == true){
				HideExitPopup();
			}

			else if(GlobalController.instantiate.menuEnabled == true){
				Exit();
			}
		}

	}

	private void PlayerLevelSet(){

		float playerLevel = PlayerPrefs.GetFloat("PlayerLevel", 1);

		int playerLevelInt = Mathf.FloorToInt(playerLevel);

		float playerLevelFloat = 0;

		//Means it's Level 1
		if(playerLevelInt == 0){
			playerLevelFloat = 0.1f;
		}

		//Every other level not being Level 1 regarding the fact it's a whole number
		else{
			playerLevelFloat = playerLevel % playerLevelInt;
		}

		//Level 2 or greater
		if(playerLevelInt >= 2){
			timeAttactLockText.SetActive(false);
			gray.SetAlpha(1);
			gray.SetFloat("_EffectAmount",0);
		}

		//Level Lower than 2
		else{
			timeAttactLockText.SetActive(true);
			gray.SetAlpha(0.6f);
			gray.SetFloat("_EffectAmount",1);
		}

		playerLevelFill.transform.localScale = new Vector3(playerLevelFloat ,playerLevelFill.transform.localScale.y,playerLevelFill.transform.localScale.z);

		if(playerLevelInt <= PlayerLevelName.Length){
			playerLevelLabel.text = PlayerLevelName[Math.Max(playerLevelInt, 1)-1];
		}
		else{
			playerLevelLabel.text = PlayerLevelName[PlayerLevelName.Length-1];
		}

		//END
	}

	//START

	/// <summary>
	/// Executed after the user has picked a nation in the pane.
	/// </summary>
	public void TrainingAction() {
		mode = GameMode.Training;
	}
	
	/// <summary>
	/// Starts the game based on what is the selected mode.
	/// </summary>
	/// <param name="panelNum">Panel number.</param>
	public void ModeSelected(int panelNum){
		float playerLevel = PlayerPrefs.GetFloat("PlayerLevel", 1);
		
		if(panelNum == 0){
			Global.actualGameMode = "TimeAttack";
			Loader.instantiate.LoadGame();
		}

		if(panelNum == 1 && playerLevel >= 2){
			Global.actualGameMode = "Arcade";
			Loader.instantiate.LoadGame();
		}

		if(panelNum == 2){
			TrainingAction();
			Global.actualGameMode = "Training";
			Loader.instantiate.LoadGame();
		}


		if(panelNum == 3){
			Shop();
		}

	}

//END

	//BUTTONS

	/// <summary>
	/// Opens the shop.
	/// </summary>
	public void Shop(){

		if(GlobalController.instantiate.shopBtnEnabled == true){	//Controll del Boton para no volver a abrir el popup
			DeactivateMenu(); //Controll del Menu

			//Inicializa los precios
			ShopPrices.instantiate.ShowPrices();
			
			//Show the Shop Popup
			iTween.MoveTo(shopPopup, iTween.Hash(	//Muestra la pantalla con los precios
				"y",1.02f,
				"time",0.5f
				));

			Invoke("ActivateShop",0.5f);	//Controll del popup
		}

	}

	public void ActivateShop(){
		GlobalController.instantiate.shopEnabled = true;
	}

	public void HideShop(){

		if(GlobalController.instantiate.shopEnabled == true){	//Controll del Popup
			GlobalController.instantiate.shopEnabled = false;
			
			iTween.MoveTo(shopPopup,iTween.Hash(	//Esconde tooltip
				"y",-1.22f,
				"time",0.5f
				));
			
			Invoke("ActivateMenu",0.5f);	//Controll del Menu
		}
	}

//END

	//SETTINGS

	/// <summary>
	/// Open the settings popup.
	/// </summary>
	public void Settings(){

		if(GlobalController.instantiate.settingsBtnEnabled == true){	//Boton Controll

			DeactivateMenu();		//Controll del Menu
		
			iTween.MoveTo(settingsPopup, iTween.Hash(	//Muestra la pantalla de opciones
				"y",1.02f,
				"time",0.5f
				));

			Invoke("ActivateSettings",0.5f);	//Popup Controll
		}

	}

	public void ActivateSettings(){
		GlobalController.instantiate.settingsEnabled = true;
	}

	public void HideSettings(){

		if(GlobalController.instantiate.settingsEnabled == true){	//Popup Controll
			GlobalController.instantiate.settingsEnabled = false;

			iTween.MoveTo(settingsPopup, iTween.Hash(	//Esconde tooltip
				"y",-1.22f,
				"time",0.5f
				));

			Invoke("ActivateMenu",0.5f);	//Controll del Menu
		}

	}

	public void Statistics(){
		
		if(GlobalController.instantiate.statisticsBtnEnabled == true){	//Boton Controll
			
			DeactivateMenu();		//Controll del Menu

			//Activa el panel
			statisticsPopup.SetActive(true);

				//Muestra el texto
				iTween.FadeTo(statisticsList,iTween.Hash(	//Comienza el efecto con la opacidad a 100%
					"alpha",1,
					"time",0.1f,
					"delay",0.1f
					));

			iTween.MoveTo(statisticsPopup, iTween.Hash(	//Muestra la pantalla de estadisticas
				"y",1.02f,
				"time",0.5f
				));
			
			Invoke("ActivateStatistics",0.5f);	//Popup Controll
		}
		
	}

	public void ActivateStatistics(){
		GlobalController.instantiate.statisticsEnabled = true;
	}
	
	public void HideStatistics(){
		
		if(GlobalController.instantiate.statisticsEnabled == true){	//Popup Controll
			GlobalController.instantiate.statisticsEnabled = false;
			
			//Oculta el texto
			iTween.FadeTo(statisticsList,iTween.Hash(	//Pone la opacidad a 0%
				"alpha",0,
				"time",0
				));

			iTween.MoveTo(statisticsPopup, iTween.Hash(	//Esconde tooltip
				"y",-1.22f,
				"time",0.5f
				));
			
			Invoke("ActivateMenu",0.5f);	//Controll del Menu
		}
		
	}

//Popups

	//No Internet Popup
	public void NoInternetPopup(){
		noInternetPopup.SetActive(true);
		GlobalController.instantiate.menuEnabled = false;
		GlobalController.instantiate.noInternetPopup = true;
	}
	
	public void HideNoInternetPopup(){
		noInternetPopup.SetActive(false);
		GlobalController.instantiate.menuEnabled = true;
		GlobalController.instantiate.noInternetPopup = false;
	}

	//Time attack Popup
	public void TAUnlockedPopup(){
		TimeAttackUnlockedPopup.SetActive(true);
		GlobalController.instantiate.menuEnabled = false;
		GlobalController.instantiate.TAUnlockedPopup = true;
	}
	
	public void HideTAUnlockedPopup(){
		TimeAttackUnlockedPopup.SetActive(false);
		GlobalController.instantiate.menuEnabled = true;
		GlobalController.instantiate.TAUnlockedPopup = false;
	}

	//Thanks video popup
	public void thanksVideo(){
		thanksVideoPopup.SetActive(true);
		GlobalController.instantiate.menuEnabled = false;
		GlobalController.instantiate.thanksVideo = true;
	}
	
	public void HideThanksVideo(){
		thanksVideoPopup.SetActive(false);
		GlobalController.instantiate.menuEnabled = true;
		GlobalController.instantiate.thanksVideo = false;
	}

	//Exit Popup
	/// <summary>
	/// Closes the game.
	/// </summary>
	public void Exit(){
		Application.Quit();
	}

	public void ShowExitPopup(){
		ExitPopup.SetActive(true);
	}
	
	public void HideExitPopup(){
		ExitPopup.SetActive(false);
	}


//Activator - Deactivator

	public void ActivateMenu(){
		GlobalController.instantiate.menuEnabled = true;
		GlobalController.instantiate.shopBtnEnabled = true;
		GlobalController.instantiate.settingsBtnEnabled = true;
		GlobalController.instantiate.statisticsBtnEnabled = true;
		statisticsPopup.SetActive(false);
	}

	public void DeactivateMenu(){
		GlobalController.instantiate.menuEnabled = false;
		GlobalController.instantiate.shopBtnEnabled = false;
		GlobalController.instantiate.settingsBtnEnabled = false;
		GlobalController.instantiate.statisticsBtnEnabled = false;
	}

//Settings Buttons
	public void MusicClick(){

		if(GlobalController.instantiate.musicEnabled == true){

			musicText.text = "OFF";

			GlobalController.instantiate.ChangeMusicEnabled();
		}

		else{

			musicText.text = "ON";

			GlobalController.instantiate.ChangeMusicEnabled();
		}

	}

	public void SoundClick(){
		
		if(GlobalController.instantiate.soundEnabled == true){
			
			soundText.text = "OFF";
			
			GlobalController.instantiate.ChangeSoundEnabled();
		}
		
		else{
			
			soundText.text = "ON";
			
			GlobalController.instantiate.ChangeSoundEnabled();
		}
		
	}
	
}
