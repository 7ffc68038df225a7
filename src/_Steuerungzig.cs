/*
 * Moves a ball along a track in Unity. FixedUpdate moves it along one of four axes at speed
 * geschw. Update casts short lines beside and below the ball and reacts to the tags of what they
 * hit: items are collected, and the ground tag decides whether to boost, reverse, finish, brake,
 * jump, teleport or reset. A click or Space turns the ball only after go is true, which letsgo
 * sets at once or after a sound countdown. endlessmode switches reset, finish and collection to a
 * respawning, score-driven variant and adds a speed-up every 30 turns.
 */
using UnityEngine;
using System.Collections;

public class _Steuerungzig : MonoBehaviour {
  // 1 = vorne 2 = links 3 = zurück 4 = rechts
  public bool go;
  /// <summary>
  /// 0 means standing still; FixedUpdate maps 1 to 4 onto local forward, left, back and right.
  /// </summary>
  public int direction; // blickrichtung
  public bool bodenkontakt;
  public float geschw;
  public float gravity , raycastdistanz = 100;
  public float frontcast = 100;
  public Transform startposition;
  private int punkte;
  private int klix;
  public AudioClip[] countdown;
  private _HighScore highscorescript;
  public Transform mycam;
  public bool boost;
  public Color mycolor;
  public Color standartcolor;
  public float mix;
  public float offset = 10;
  public float offset2 = 10;
  public float kontanzgrenze = 1;
  public AudioSource boosterfx;
  public AudioSource teleport;
  public AudioSource collect;
  public AudioSource fail2;
  public AudioSource yeahdone;
  public bool jump;
  public GameObject mapgen ; // das neue getAutomated Tag für die Felder wo man nebenher gehen soll, muss hier
  private _MapGen mapgenerator;
  public bool generatorbenutzen;
  public GameObject admob;
  private admobscript myads;
  public GameObject standartball , specialball;
  public int materialchoose;
  public Material[] aussehen;
  public AudioSource zipzap;
  public bool endlessmode;

  // Use this for initialization
  void Start () {
    if (standartball == null)
      Debug.LogWarning("3DModel hinzufügen");
    Application.targetFrameRate = 300;
    // Update calls mapgenerator when it lands on "auto"-tagged ground, so that tag needs
    // generatorbenutzen set and mapgen assigned.
    if(generatorbenutzen)
    mapgenerator = mapgen.gameObject.GetComponent<_MapGen>();
    
    admob = GameObject.FindGameObjectWithTag("googleads");
    myads = admob.GetComponent<admobscript>();
    highscorescript = mycam.GetComponent<_HighScore>();
    // When specialball1 is 1, the second model is shown in place of the first.
    if(highscorescript.specialball1 == 1)
    {
      standartball.SetActive(false);
      specialball.SetActive(true);
    }

  }

  public void letsgo()
  {
    // In endless mode go turns true only once the countdown coroutine ends, about two seconds
    // later.
    if(endlessmode) StartCoroutine(countdownstart());
    else
    {
      go = true;
    }
  }

  /// <summary>
  /// Plays countdown[2], [3] and [4] one second apart, so the array needs at least five entries;
  /// clicks are ignored until the last clip starts.
  /// </summary>
  IEnumerator countdownstart()
  {
    boosterfx.PlayOneShot(countdown[2]);
    yield return new WaitForSeconds(1);
    boosterfx.PlayOneShot(countdown[3]);
    yield return new WaitForSeconds(1);
    boosterfx.PlayOneShot(countdown[4]);
    go = true;
  }

  public void resetBall()
  {
    // In endless mode a reset ends the run: the camera and end menu are detached first so they
    // stay where the ball died.
    if(endlessmode)
    {
      fail2.Play();
      highscorescript.scorecheck();
      go = false;
      highscorescript.menueid = 8;
      mycam.transform.SetParent(null);
      _LEVELENDMENUE.transform.SetParent(null);
      // The menu is placed relative to the death position, which is why this line comes before the
      // ball is moved back to the start.
      _LEVELENDMENUE.transform.position = transform.position + new Vector3(3, 0, -5);
      transform.position = startposition.position;
      direction = 0;
      levelcompleteSHOWMETHENEWUI();
      highscorescript._GIVetheMENUEBESTSCOREandSCORE();
    } else
    {
      // Outside endless mode the ball restarts at once: speed returns to standartspeed and it is
      // unparented from any elevator.
      highscorescript.scorecheck();
      fail2.Play();
      transform.position = startposition.position;
      direction = 0;
      highscorescript.startgame();
      geschw = standartspeed;
      Debug.Log("auf standart speed gestellt");
      elevatorCONTROL = true;
      transform.parent = null;
    }
  }

  public Transform teleporterPoint;
  /// <summary>
  /// The isPlaying check stops the sound from restarting on consecutive frames.
  /// </summary>
  void teleporterpad()
  {
    transform.position = teleporterPoint.position;
    if(!teleport.isPlaying)
    teleport.Play();
  }

  IEnumerator jumppad2(int richtung)
  {
    jump = true;
    if(!teleport.isPlaying)
    teleport.Play();
    if(richtung == 1)
    {
      transform.position += new Vector3(1, 2, 0);
        
      
    } 
    else if(richtung == 2)
    {
      transform.position += new Vector3(0, 2, 2);
       
    }
    
    Debug.Log("Jumppad");
    Invoke("jumpaus" ,0.5f);
    yield return null;
  }

  void jumpaus()
  {
    jump = false;
  }




  /// <summary>
  /// Offsets are in world space: 1 lifts 2 and moves 1 along +X, any other value lifts 2 and moves
  /// 2 along +Z. For the next 0.5 s jump stays true, which stops deathzone resets and ground
  /// snapping in Update.
  /// </summary>
  void jumppad(int richtung)
  {
    jump = true;
    if(!teleport.isPlaying)
    teleport.Play();
    if(richtung == 1)
    {
      transform.position += new Vector3(1, 2, 0);
    } else
    {
      transform.position += new Vector3(0, 2, 2);
    }
    
    Debug.Log("Jumppad");
    Invoke("jumpaus" ,0.5f);
  }

  /// <summary>
  /// Returns the opposite direction, for example 2 gives 4; 0 or any unknown value gives 0.
  /// </summary>
  private int directchange()       // changet die richtung nach einer Kurve
  {
    int gegenrichtung = 0;
      
      if(direction == 1)
      gegenrichtung = 3;
      else if(direction == 2)
      gegenrichtung = 4;
      else if(direction ==4)
      gegenrichtung = 2;
      else if (direction ==3)
      gegenrichtung = 1;

    return gegenrichtung;
  }

  void directionchange()       // changet die richtung nach einer Kurve
  {
      if(direction == 1)
      direction = 3;
      else if(direction == 2)
      direction = 4;
      else if(direction ==4)
      direction = 2;
      else if (direction ==3)
      direction = 1;
  }
    
  void FixedUpdate()
  {
      // With speedtest on, the ball gets an extra forward move each step on top of the direction
      // move.
      if(speedtest)
          transform.Translate(Vector3.forward * geschw * Time.fixedDeltaTime);

      // Holding W sets direction to 0 every step, so the ball stays still.
      if(Input.GetKey(KeyCode.W))
      {
        direction = 0;
      }

    switch (direction)
    {
    case 0:
      break;
    case 1:

      transform.Translate(Vector3.forward * geschw * Time.fixedDeltaTime);
      // Inside FixedUpdate, Time.deltaTime returns the fixed step, so with geschw 3.5 and a 0.02 s
      // step the model turns 21 degrees per step.
      standartball.transform.RotateAround(standartball.transform.position,-Vector3.forward,geschw * 300 * Time.deltaTime);
      break;
      
    case 2:
      transform.Translate(Vector3.left * geschw * Time.fixedDeltaTime);
      standartball.transform.RotateAround(standartball.transform.position, Vector3.right, geschw * 300 * Time.deltaTime);
      break;
      
    case 3:
      transform.Translate(-Vector3.forward * geschw * Time.fixedDeltaTime);
      standartball.transform.RotateAround(standartball.transform.position, Vector3.forward, geschw * 300 * Time.deltaTime);     
      break;
      
    case 4:
      transform.Translate(-Vector3.left * geschw * Time.fixedDeltaTime);
        standartball.transform.RotateAround(standartball.transform.position, -Vector3.right, geschw * 300 * Time.deltaTime);
      break;
      
    }
    


  }
    public bool speedtest;
    public bool speedtest2;

  /// <summary>
  /// Sets x back to the identity rotation.
  /// </summary>
  void resetRotation(Transform x, int dir) // Resettet die Rotation zu Standart 
  {
    x.rotation = new Quaternion(0, 0, 0, 1);

    Debug.Log("0 gedreht");

  }
  
  // richtungspad // stop // jumppad // standart // go // teleporter // deathzone 
public bool changer;

public Transform rotatory;
  public GameObject _LEVELENDMENUE;    

/// <summary>
/// Shows the end menu and sets aktiviert on the camera's _neumenuecam component.
/// </summary>
void levelcompleteSHOWMETHENEWUI()
      {
             _LEVELENDMENUE.SetActive(true);
            mycam.gameObject.GetComponent<_neumenuecam>().aktiviert= true;
            Debug.Log("aktiviert und cam bla");
            
  }

  /// <summary>
  /// Keeps yeahdone from playing more than once on this object.
  /// </summary>
  private bool noreplay;
  /// <summary>
  /// Update calls this only once, because it sets finishbool. In endless mode it only stops the
  /// ball, checks the score and shows an ad. Otherwise it also unlocks the next level, shows the
  /// menu and stores progress.
  /// </summary>
  void finishlvl()
  {
      if(endlessmode)
      {
        direction = 0;
        go = false;
        highscorescript.scorecheck();
        myads.showWerbung();

      } else
      {direction = 0;
      go = false;
      highscorescript.menueid = 7;
      highscorescript.unlocknewlevel();
      levelcompleteSHOWMETHENEWUI();
      unlockLEVELPref();

      if(!yeahdone.isPlaying && !noreplay)
      {
          yeahdone.Play();
            noreplay = true;
      }
      myads.showWerbung();
      }
      

    
  }
private int klicks;
private bool finishbool;
/// <summary>
/// While true, the next elevator call may parent the ball; resetBall sets it back to true.
/// </summary>
private bool elevatorCONTROL = true;
 public void unlockLEVELPref()
   {

       // Stores 1 under the current scene's name.
       PlayerPrefs.SetInt(Application.loadedLevelName, 1);


   }


/// <summary>
/// The coroutine runs on this component, so it still finishes while the target object is inactive.
/// </summary>
IEnumerator enablerfordias(Transform ziel)
{
yield return new WaitForSeconds(3);
ziel.gameObject.SetActive(true);
}
void enablethisshit(Transform ziel)
{
}
/// <summary>
/// In endless mode the item is hidden and comes back after three seconds; otherwise it is
/// destroyed. Both branches add 15 through punktedazu.
/// </summary>
void collectItem(Transform ziel)
{

    if(endlessmode)
    {
      ziel.gameObject.SetActive(false);
      StartCoroutine(enablerfordias(ziel));
      collect.Play();
      highscorescript.punktedazu(15);

    } else
    {
      Destroy(ziel.gameObject);
      collect.Play();
      highscorescript.punktedazu(15);
    }
        
      
}

void setElevatorTRUE()
{
    elevatorCONTROL = true;
}

/// <summary>
/// Parents the ball to ziel so it rides along, standing still, on the first call only until
/// elevatorCONTROL is reset.
/// </summary>
void elevator(Transform ziel)
{
    Debug.Log(ziel);

    if(elevatorCONTROL == true)
    {
      transform.SetParent(ziel.transform);
  direction = 0;
  elevatorCONTROL = false;
    }

  
}

    public float boostspeed = 0.1f;
    public float standartspeed = 3.5f;
  void Update()
  {
      
      // klicks grows only on turns between directions 1 and 2. For example, after 30 such turns
      // speed goes from 3.5 to 3.55, the base speed rises too, and 10 points are added.
      if(klicks == 30 && endlessmode)
      {
          geschw += 0.05f;
          standartspeed += 0.05f;
          klicks = 0;
      highscorescript.punktedazu(10);
          Debug.Log("speedbost");
      }

      RaycastHit hit;

      // Four 0.25-long world-axis lines around the ball pick up "collect" items; each Linecast
      // reports only its first hit.
      float raydis = 0.25f;

      Debug.DrawLine(transform.position, transform.position + new Vector3 (0,0,-raydis), Color.red);
        
        if(Physics.Linecast(transform.position, transform.position + new Vector3 (0,0,-raydis), out hit))
        {
            if(hit.transform.CompareTag("collect"))
            {
          collectItem(hit.transform);
          highscorescript.adddiamonds();
            }
        }

        Debug.DrawLine(transform.position, transform.position + new Vector3 (-raydis,0,0), Color.red);

        if(Physics.Linecast(transform.position, transform.position +new Vector3 (-raydis,0,0), out hit))
        {
            if(hit.transform.CompareTag("collect"))
            {
          collectItem(hit.transform);
          highscorescript.adddiamonds();
            }
        }

        Debug.DrawLine(transform.position, transform.position + new Vector3 (raydis,0,0), Color.red);

        if(Physics.Linecast(transform.position, transform.position+ new Vector3 (raydis,0,0), out hit))
        {
            if(hit.transform.CompareTag("collect"))
            {
          collectItem(hit.transform);
          highscorescript.adddiamonds();
            }
        }

        Debug.DrawLine(transform.position, transform.position + new Vector3 (0,0,raydis), Color.red);

        if(Physics.Linecast(transform.position, transform.position+ new Vector3 (0,0,raydis), out hit))
        {
            if(hit.transform.CompareTag("collect"))
            {
          collectItem(hit.transform);
          highscorescript.adddiamonds();
            }
        }

        if(boost)
        {
            // Each frame adds boostspeed times Time.maximumDeltaTime. After a boost ends, the same
            // step is taken off while above standartspeed, so speed can end up to one step below
            // it.
            geschw += boostspeed * Time.maximumDeltaTime;
           
        } else if(geschw > standartspeed)
        {
           
            geschw -= boostspeed * Time.maximumDeltaTime;
            
        }
        RaycastHit deathzonehit;

        // This 0.5-long line is shorter than the ground line, so a deathzone has to be close below
        // the ball, and it is ignored while jumping.
        if(Physics.Linecast(transform.position, transform.position - new Vector3(0, 0.5f,0), out deathzonehit))
        {
          Debug.DrawLine(transform.position, transform.position - new Vector3(0, 0.5f,0) , Color.magenta);

            if(deathzonehit.transform.CompareTag("deathzone") && jump == false)
            {
                resetBall();
            }
        }
        RaycastHit bodenhit;

        // The tag of the first object within 2 units below picks one ground behavior per frame.
        if(Physics.Linecast(transform.position, transform.position - new Vector3(0, 2,0), out bodenhit))
        {
          Debug.DrawLine(transform.position, transform.position - new Vector3(0, 2,0) , Color.yellow);
        if (bodenhit.transform.CompareTag("boost"))
        {
              boost = true;
              if(!boosterfx.isPlaying)
              boosterfx.Play();
        }
        else
        {
          boost = false;
          if (bodenhit.transform.CompareTag("auto"))
          {
            // Repositions a generated cube only when it differs by name from lastcube, so the same
            // cube is not moved on every frame spent on it.
            if(mapgenerator.lastcube == bodenhit.transform.name)
            {
         
        }
            else
            {

              mapgenerator.neuposiotinieren(bodenhit.transform.gameObject);
            }
          }
          else if(bodenhit.transform.CompareTag("halt"))
          {
                        // changer is a latch: the ball reverses once per stay on "halt" ground
                        // (for example 1 becomes 3), and it is cleared on ground with other tags.
                        if(changer == false)
                        {
                            direction = directchange();
                            changer = true;
                        }


            
            } else
            {
                changer = false;

                  if(bodenhit.transform.CompareTag("Finish") && !finishbool)
                  {
                    finishlvl();
                    finishbool = true;
                    
                    
                  }
                    else if(bodenhit.transform.CompareTag("stop"))
                    {
                        // Halves speed every frame while above 1, for example 3.5, 1.75, 0.875.
                        // The return skips snapping, gravity and input for that frame.
                        if(geschw > 1)
                    {geschw -= (geschw/2);
                    Debug.Log("breaker");
                    return;}
                    }
                    else if (bodenhit.transform.CompareTag("jumppad-vorne"))
                    {
                        
                        jumppad(1);
                        
                        Debug.Log("vorne");
                        
                    }
                    else if (bodenhit.transform.CompareTag("jumppad-links"))
                    {
                        jumppad(2);
                        Debug.Log("links");
                    } else if (bodenhit.transform.CompareTag("teleport"))
                    {
                        teleporterpad();
                    }
                  
            
          
        }
        }
        // Within kontanzgrenze the ball counts as grounded, and its height is set to the hit point
        // plus offset2 unless a jump is running.
        if(bodenhit.distance > kontanzgrenze)
        {
           
            bodenkontakt = false;
        }
        else
        {
            bodenkontakt = true;
            if(jump == false && bodenkontakt == true)
            {
            transform.position = new Vector3(transform.position.x, bodenhit.point.y +offset2 , transform.position.z);
            }
        }
        } else
        {
            bodenkontakt = false;
        }
        
        if(bodenkontakt == false)
        {
            // Without ground contact the ball sinks by gravity units per second.
            transform.Translate(Vector3.down * gravity * Time.deltaTime);
           
            
        } 


        // Turns swap 1 and 2 with 7 points and a klick, start a standing ball in direction 1 with
        // points, and swap 3 and 4 with no points.
        if(Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Space))
        {
    if(go)
        {
        if(direction == 1)
            { direction = 2; highscorescript.punktedazu(7); klicks++;}
        else if(direction == 2)
            { direction = 1; highscorescript.punktedazu(7); klicks++;}
        else if(direction == 0)
            {direction = 1; highscorescript.punktedazu(7);}
        else if(direction == 3)
            direction = 4;
        else if (direction == 4)
            direction = 3;

    }
    
  }
  }
}
