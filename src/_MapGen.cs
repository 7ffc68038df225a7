/*
 * Lays out a track one step at a time, using this object's own position as a cursor: each step
 * moves it one unit along +x or +z and puts a piece there. Start sizes the objects array and a
 * coroutine fills it with anzahl new pieces, the final one from the last prefab. The other
 * coroutines create nothing new; they move existing pieces ahead of the cursor. Every placement
 * depends on where the previous step left the cursor.
 */
using UnityEngine;
using System.Collections;

public class _MapGen : MonoBehaviour {
	public float abstand=1f;
	public GameObject cube;
	public GameObject speeder;
	public GameObject coin;
	public GameObject last;
	public int anzahl=100;
	public Transform[] objects;
	public Transform ordner;
	public bool endlessmode=true;
	bool dontreload=true;
	public bool lastofme;
	public bool spanwer;
	public string lastcube=string.Empty;
	bool checkisthegeneratoron;
	/// <summary>
	/// Cursor position that resetandgo returns to before the track is laid again.
	/// </summary>
	Vector3 resetstart=new Vector3(2f,0,0);

	public void resetandgo(){
		//schiebe alles weg! und producere halt neu.
		transform.position = resetstart;
		levelneu ();
	}

	public void levelneu(){
		// Stops a second call from starting another relay loop while the first is still waiting or
		// running.
		if (!checkisthegeneratoron) {
			StartCoroutine (streckeneulegen ());
		}
	}
	void derletzte(int i){
		transform.position+=new Vector3(1f,0f,0f);
		objects[i].transform.position=transform.position;
	}
	IEnumerator streckeneulegen(){
		checkisthegeneratoron = true;
		yield return new WaitForSeconds (3f);
		// Each pass walks objects from index 0 to anzahl-1, moving each piece one step ahead of
		// the cursor, one piece every 0.285 seconds.
		while (endlessmode) {
			float wait = 0.285f;
			for(int i=0;i<anzahl;i++){
				int temp= Random.Range(0,40);
				// Random.Range(0,40) returns 0 to 39, and integer division by 10 gives 0 to 3 with
				// equal odds, for example 27/10 = 2. Only 0 steps along z, so about one step in
				// four turns.
				temp=temp/10;
				Debug.Log(temp);
				if(temp==0){
					transform.position+=new Vector3(0f,0f,1f);
					objects[i].transform.position=transform.position;
					yield return new WaitForSeconds (wait);
				}else if(temp==1){
					transform.position+=new Vector3(1f,0f,0f);
					objects[i].transform.position=transform.position;
					yield return new WaitForSeconds (wait);
				}else if(temp==3){
					transform.position+=new Vector3(1f,0f,0f);
					objects[i].transform.position=transform.position;
					yield return new WaitForSeconds (wait);
				}else{
					transform.position+=new Vector3(1f,0f,0f);
					objects[i].transform.position=transform.position;
					yield return new WaitForSeconds (wait);
				}
			}
		}
		yield return null;
	}


	IEnumerator neuposicube(GameObject cube){
		lastcube = cube.name;
		yield return new WaitForSeconds (2.5f);
		int temp= Random.Range(0,40);
		temp=temp/10;
		if (dontreload) {
			if (temp == 0) {
				transform.position += new Vector3 (0f, 0f, 1f);
				cube.transform.position = transform.position;
			} else if (temp == 1) {
				transform.position += new Vector3 (1f, 0f, 0f);
				cube.transform.position = transform.position;
			} else if (temp == 3) {
				transform.position += new Vector3 (1f, 0f, 0f);
				cube.transform.position = transform.position;
			} else {
				transform.position += new Vector3 (1f, 0f, 0f);
				cube.transform.position = transform.position;
			}
		}
	}

	public void neuposiotinieren(GameObject cube){
		StartCoroutine (neuposicube (cube));
	}
	// Erzeuge kreis 1 aufbau
	IEnumerator streckeerzeugen(){
		for (int i=0; i<anzahl; i++) {
			// The final index gets the last prefab; with anzahl 100 that is index 99. The i++
			// below just ends the loop early.
			if(i==(anzahl-1)){
				transform.position+=new Vector3(1f,0f,0f);
				GameObject go=(GameObject)Instantiate(last,transform.position,Quaternion.identity);
				go.name=i.ToString();
				go.tag="auto";
				objects[i]=go.transform;
				Debug.Log("letzter da");
				go.transform.SetParent(ordner);
				i++;
				spanwer=true;
			}else{

				// Here temp also picks the prefab: 0 and 1 give a plain cube, 3 gives a speeder
				// and 2 gives a coin.
				int temp= Random.Range(0,40);
				temp=temp/10;
				//gerade strecke!
				if(temp==0){
					transform.position+=new Vector3(0f,0f,1f);
					GameObject go=(GameObject)Instantiate(cube,transform.position,Quaternion.identity);
					go.tag="auto";
					go.name=i.ToString();
					objects[i]=go.transform;
					
					go.transform.SetParent(ordner);
				}else if(temp==1){
					transform.position+=new Vector3(1f,0f,0f);
					GameObject go=(GameObject)Instantiate(cube,transform.position,Quaternion.identity);
					go.tag="auto";
					go.name=i.ToString();
					objects[i]=go.transform;
					go.transform.SetParent(ordner);
				}else if(temp==3){
					transform.position+=new Vector3(1f,0f,0f);
					GameObject go=(GameObject)Instantiate(speeder,transform.position,Quaternion.identity);
					go.tag="auto";
					go.name=i.ToString();
					objects[i]=go.transform;
					go.transform.SetParent(ordner);
					//schonmal ein speeder erzeugen
				}else{
					transform.position+=new Vector3(1f,0f,0f);
					GameObject go=(GameObject)Instantiate(coin,transform.position,Quaternion.identity);
					go.tag="auto";
					go.name=i.ToString();
					objects[i]=go.transform;
					go.transform.SetParent(ordner);
				}

			}
		}
		yield return null;
	}
	
 //Optimirung !! keine listen mehr , destroy on load etc!
	void Start () {
		// Must run before streckeerzeugen, which writes every index of this array.
		objects=new Transform[anzahl];
		StartCoroutine (streckeerzeugen ());
	}

	void Update () {
	
	}
	void OnGUI(){
	}
	void aufbauen(){
		// The offset added after step i is i, so cubes land at heights 0, 0, 1, 3, 6 and so on
		// above the start.
		for (int i=0; i<anzahl; i++) {
			Instantiate(cube,transform.position,Quaternion.identity);
			transform.position+=new Vector3(0f,i,0f);
		}
	}
}
