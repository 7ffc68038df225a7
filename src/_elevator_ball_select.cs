/*
 * Runs a ball-selection carousel with eight named, priced balls whose bought state is saved in
 * PlayerPrefs under "Ball" plus the index. Start loads those flags and the saved choice "auswahl"
 * into elevatorstage, which indexes names, prices, flags and stage transforms alike. lastball and
 * nextball step elevatorstage with wraparound, and FixedUpdate eases this object toward the
 * matching stage. UnlockedBall buys the current ball, and auswahl confirms it only if it is
 * bought.
 */
using UnityEngine;
using UnityEngine.UI;


public class _elevator_ball_select : MonoBehaviour
{
	public Transform target;
	public int elevatorstage;
	public Transform[] stages;
	public string[] ballnames;
	public GameObject ballnameGUI;
	public GameObject UnLockBallUI;
	public _HighScore highscorler;
	public _neumenuecam campoin;
	public Text price;
	public int[] ballprice;
	public bool[] gekauft;
	public int ausgewaehlt;
	public Transform nextpoin;
	public AudioSource buysound;
	public AudioSource myerror;

	public float fluffig=5;

	// Use this for initialization
	void Start()
	{
		gekauft = new bool[8];
		ballnames = new string[9];
		ballprice = new int[8];
		ballnames [0] = "Baseball";
		ballnames [1] = "Basketball";
		ballnames [2] = "Blue Line";
		ballnames [3] = "Greeny";
		ballnames [4] = "Mr. Purple";
		ballnames [5] = "Play `n Roll";
		ballnames [6] = "Beachball";
		ballnames [7] = "Love";

		ballprice [0] = 0; // preis ist nebensächlich. Ball is gratis.
		ballprice [1] = 150;
		ballprice [2] = 320;
		ballprice [3] = 425;
		ballprice [4] = 500;
		ballprice [5] = 510;
		ballprice [6] = 525;
		ballprice [7] = 600;

// ------- ersten ball immer freischaltet ----------
PlayerPrefs.SetInt ("Ball" + 0, 1);
		// A missing key reads as 0, so only a stored 1 counts as bought; ball 0 was just forced to
		// 1.
		for (int i = 0; i < gekauft.Length; i++) {
			int x = PlayerPrefs.GetInt ("Ball" + i);
			if (x == 1) {
				gekauft [i] = true;
			} else {
				gekauft [i] = false;
			}

		}

		// Opens the carousel on the last confirmed ball.
		elevatorstage = PlayerPrefs.GetInt ("auswahl");
		BallNames ();


	}

	// Update is called once per frame
	void Update()
	{

	
	}

	public void UnlockedBall(){
		// Only when buyout returns true is the price deducted and the flag saved, so a failed buy
		// changes nothing.
		bool x = highscorler.buyout (ballprice[elevatorstage]);
		if (x) {//wenn genug Diamanten vorhanden ==  x = true
			highscorler.diamondsbuy(ballprice[elevatorstage]);

			gekauft [elevatorstage] = true;
			PlayerPrefs.SetInt ("Ball" + elevatorstage, 1);
			Debug.Log ("gekauft " + elevatorstage);
			checkUIBUY ();
			_soundbuy ();
		} else {
			_soundErro ();
		}
		Debug.Log ("kauf möglich? " + x);
	}

	public void _soundbuy(){
		if (!buysound.isPlaying) {
			buysound.Play ();
		}
	}

	public void _soundErro(){
		if (!myerror.isPlaying) {
			myerror.Play ();
		}
	}

	public void auswahl(){
		if (gekauft [elevatorstage]) {
			ausgewaehlt = elevatorstage;
			PlayerPrefs.SetInt ("auswahl", ausgewaehlt);
			Debug.Log ("Es wurde ausgewählt : " + ballnames [elevatorstage]);
			campoin.CamSet (nextpoin);
		} else {
			Debug.Log ("nicht möglich");
			_soundErro ();
		}

	}

	void checkUIBUY(){
		if (gekauft[elevatorstage]) {
			UnLockBallUI.SetActive (false);
		} else {
			UnLockBallUI.SetActive (true);
		}

	}

	public void BallNames(){	
		ballnameGUI.GetComponent<Text>().text = ballnames[elevatorstage];
		price.text = ballprice [elevatorstage].ToString();
		checkUIBUY ();
	}

	public void lastball()
	{
		// Below zero wraps to the last stage; with 8 stages, stepping back from 0 gives 7.
		int letztestage = stages.Length - 1;
		elevatorstage -= 1;

		if (elevatorstage < 0)
		{
			elevatorstage = letztestage;
		}
	}

	public void nextball()
	{
		int letztestage = stages.Length - 1;


		// At or past the last index, wraps to 0.
		if (elevatorstage>= letztestage)
		{
			elevatorstage = 0;
		}else
		{
			elevatorstage += 1;
		}
	}
	void FixedUpdate()
	{

		// Moves a fixed fraction of the remaining gap each step; with fluffig 5 and a 0.02 s step,
		// that is 10%, so it slows as it nears the stage.
		transform.position = Vector3.Lerp(transform.position, stages[elevatorstage].position, fluffig * Time.deltaTime);
		transform.rotation = Quaternion.Slerp(transform.rotation, stages[elevatorstage].rotation, fluffig * Time.deltaTime);
	}
	public void CamSet(Transform x){
		target = x;
	}

}
