using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class _HighScore : MonoBehaviour
{
	//GUI properties
	private float height,width;
	public GUISkin maikin;
	//highscore properties
	public int highscore;
	public int besthighscore;
	public GameObject username;
	private float timer;
	//camerascript handle
	public GameObject spieler;
	_Camery camscript;
	public Transform mycam;
	public float xscamspeed;
	public bool highscoreupload;

	public Camera mymaincam;
	//stat trackers
	public Texture2D bg;
	public Texture2D schloss;
	public Texture2D diamond;
	//cash
	public int diamons;
	public float sliderzoom;
	public int iso3d;
	//unlock status:
	public int level2,level3,level4,level5,level6,level7,level8,level9,level10;
	public int specialball1;
	//highscore url in php and Main data return string!!
	public string addScoreURL = "http://projecthost.example/projects/webzig/add.php?";
	public string highscoreURL = "  http://projecthost.example/projects/webzig/100top.php";
	public string betaaccess="http://projecthost.example/projects/webzig/beta.txt";
	[SerializeField]
	public List<_listclass> highscorelist = new List<_listclass>();
	public GameObject oBJ_score_;
	_menue_spawn_entry _newmenuescore;
	public int menueid=99;
	public string name2edit=string.Empty;
	//play on level
	public string levelstring = "level";
	_Steuerungzig playercontrol;

	//PLayer skin selction
	public int selectedBall;
	public GameObject diamonsdisplay;
	public bool startmenue;
	public Text _infintyScore;
	public Text _infintyBestScore;
	public bool _InLEVELMODE_displayDias;
	public Text leveldias;
	public Text displayHighscoreTExt;
	public void cameramode(){
		mymaincam.orthographic = !mymaincam.orthographic;
	}
	// lock and increment check
	public void unlocknewlevel(){

		levelstring = Application.loadedLevelName;
		if (levelstring == "level1") {
			level2 = 1;
			PlayerPrefs.SetInt ("level2", level2);
		}
		if (levelstring == "level2") {
			level3 = 1;
			PlayerPrefs.SetInt ("level3", level3);
		}
		if (levelstring == "level3") {
			level4 = 1;
			PlayerPrefs.SetInt ("level4", level4);
		}
		if (levelstring == "level4") {
			level5 = 1;
			PlayerPrefs.SetInt ("level5", level5);
		}
		if (levelstring == "level5") {
			level6 = 1;
			PlayerPrefs.SetInt ("level6", level6);
		}
		if (levelstring == "level6") {
			level7 = 1;
			PlayerPrefs.SetInt ("level7", level7);
		}
		if (levelstring == "level7") {
			level8 = 1;
			PlayerPrefs.SetInt ("level8", level8);
		}
		if (levelstring == "level8") {
			level9 = 1;
			PlayerPrefs.SetInt ("level9", level9);
		}
		if (levelstring == "level9") {
			level10 = 1;
			PlayerPrefs.SetInt ("level10", level10);
		}
		if (levelstring == "level10") {
			PlayerPrefs.SetInt ("level11", 1);
		}
		if (levelstring == "level11") {
			PlayerPrefs.SetInt ("level12", 1);
		}
		if (levelstring == "level12") {
			PlayerPrefs.SetInt ("level13", 1);
		}
		if (levelstring == "level13") {
			PlayerPrefs.SetInt ("level14", 1);
		}
		if (levelstring == "level14") {
			PlayerPrefs.SetInt ("level15", 1);
		}
		if (levelstring == "level15") {
			PlayerPrefs.SetInt ("level16", 1);
		}
	}
	public void savename(){
		name2edit=username.GetComponent<InputField> ().text;
		PlayerPrefs.SetString ("spielername", name2edit);
	}

	public void saveball(){
	}
	void Start(){
		diamons=PlayerPrefs.GetInt ("diamonds");
		specialball1 = PlayerPrefs.GetInt ("specialball1");

		highscoreURL="http://gamehost.example/games/zipzap/highscore.php";
		addScoreURL="http://gamehost.example/games/zipzap/add.php?";
		highscore = 0;
		 besthighscore = PlayerPrefs.GetInt ("bestscore");
		level2 = PlayerPrefs.GetInt ("level2");
		level3 = PlayerPrefs.GetInt ("level3");
		level4 = PlayerPrefs.GetInt ("level4");
		level5 = PlayerPrefs.GetInt ("level5");
		level6 = PlayerPrefs.GetInt ("level6");
		level7 = PlayerPrefs.GetInt ("level7");
		level8 = PlayerPrefs.GetInt ("level8");
		level9 = PlayerPrefs.GetInt ("level9");
		level10 = PlayerPrefs.GetInt ("level10");
		Time.timeScale = 1;
		mymaincam = gameObject.GetComponent<Camera>();
		camscript = mycam.gameObject.GetComponent <_Camery>();


		//PLAYERNAME get for logging on webservice ..
		if (name2edit == string.Empty) {
			name2edit=PlayerPrefs.GetString("spielername");
			if ((name2edit==string.Empty)||(name2edit==" ")) {
				int random = Random.Range(0,9999);
				name2edit = "guest" + random;
			}
		}




		//camspeed werte setzten..

		xscamspeed=camscript.camspeed;

		//optisches einstelen der game ansicht also 3d oder isomatrik ansicht.
		iso3d = PlayerPrefs.GetInt ("iso3d");

		if (startmenue) {
			_newmenuescore = oBJ_score_.GetComponent<_menue_spawn_entry> ();
			diamonsdisplay.GetComponent<Text> ().text = diamons.ToString ();
			username.GetComponent<InputField> ().text = name2edit;
		}


	

	}
	//menue score display
	public void _GIVetheMENUEBESTSCOREandSCORE(){
		_infintyScore.text = highscore.ToString ();
		_infintyBestScore.text = besthighscore.ToString ();
	}
	
	// Remember to use StartCoroutine when calling this function!
	IEnumerator PostScores(string name, int score) {
		//This connects to a server side php script that will add the name and score to a MySQL DB.
		string post_url = addScoreURL + "name=" + WWW.EscapeURL (name) + "&score=" + score;
		// Post the URL to the site and create a download object to get the result.
		
		WWW hs_post = new WWW(post_url);
		yield return hs_post; // Wait until the download is done


		if (hs_post.error != null) {
			print("There was an error posting the high score: " + hs_post.error);
		}
	}
	
	// Get the scores from the MySQL DB to display in the menue.
	// remember to use StartCoroutine when calling this function!
	IEnumerator GetScores() {
		_newmenuescore.Clearobjlist ();
		WWW hs_get = new WWW(highscoreURL);
		yield return hs_get;
		
		if(hs_get.error != null){
			print("There was an error getting the high score: " + hs_get.error);
			highscorelist.Add(new _listclass ("DATABASE .  ","Offline"));
			_newmenuescore._ScoreaddScoreEntry("Database","Offline");


		}
		else{
			highscorelist.Clear();
			string highscoreText = hs_get.text;


			//RECIEVE LIST OF SCORES!!!
			string[] entrys = highscoreText.Split(new char[] {','});

			for(int i = 0;i<entrys.Length-1;i++){
				string[] temp = entrys[i].Split(new char[] {'|'});
				if(temp.Length<2){
					continue;
				}
				int platz = i+1;
				highscorelist.Add(new _listclass (platz +" .  "+ temp[0],temp[1] ));
				_newmenuescore._ScoreaddScoreEntry(temp[0],temp[1]);
			}
		}
	}

	IEnumerator addpoint(int punkte){


		for(int i=0;i<punkte;i++){
			highscore++;
			yield return new WaitForSeconds(0.025f);		
		}
		yield return null;
	}
	public void addtablebar(){
		//only scores higher than 500 are posted

		if (highscore > 500) {
			//post 2 mysql when in online-mode..
			StartCoroutine(PostScores(name2edit, highscore));
		}
	}
	public void punktedazu(int punkte){
		
		StartCoroutine (addpoint (punkte));
		
	}


	//retrun a list of highscores
	public void readdata(){
		StartCoroutine (GetScores ());
	}
	
	// Update is called once per frame as usual..
	void Update () {


		// ESC goes back to the first scene
		if(Input.GetKey(KeyCode.Escape)){
			Application.LoadLevel(0);
		}

		//in level mode the score and diamonds are displayed
		if (_InLEVELMODE_displayDias) {
			leveldias.text = highscore.ToString();
			displayHighscoreTExt.text = diamons.ToString();
		}

	}

	public bool buyout(int amount){
		Debug.Log ("kaufanfrage " + amount);
		if (diamons >= amount) {
			return true;
		}
		return false;
	}
	public void diamondsbuy(int amount){
		diamons-=amount;
		PlayerPrefs.SetInt ("diamonds", diamons);
		//and the diamond menue display..
		diamonsdisplay.GetComponent<Text> ().text = diamons.ToString ();
	}
	public void adddiamonds(){
		diamons++;
		PlayerPrefs.SetInt ("diamonds", diamons);


	}
	public void scorecheck(){
		if (highscore > besthighscore) {
			besthighscore = highscore;
			addtablebar();
			PlayerPrefs.SetInt ("bestscore", besthighscore);
		}
	}

	void Awake(){
	
	}
	void superinterface(){
		GUI.skin = maikin;
		GUI.skin.button.fontSize =(int)(0.035f*Screen.height) ;
	}
	void OnGUI(){

	}

	public void startgame(){
		spieler.GetComponent <_Steuerungzig> ().go = true;
		menueid = 1;
		highscore = 0;
		
	}
	
	

}
