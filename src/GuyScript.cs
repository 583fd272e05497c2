/*
 * Controls the player character. It reads A, D, W and S, moves the character through its
 * Rigidbody2D, animates its sprite and ends the level at the right edge. Body parts stored in
 * preferences change the rules: NumLegs picks one of three movement and animation state machines,
 * a missing head makes random presses that override input, and HasPack and Fuel gate the jet.
 * Sounds and effects are requested by setting Need flags in preferences, and the Dying flag turns
 * Update into a death countdown. OnCollisionEnter2D ends a jump on landing and resets the
 * animation step for the current leg count.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GuyScript : MonoBehaviour
{
    public Transform cheese;
    private float delay;
    /// <summary>
    /// The animation step runs 0 to 4 with two legs, 20 to 24 with one leg and 30 to 32 with none.
    /// A jet sets it to 10, which matches no case.
    /// </summary>
    private int animstep;
    private int Frame;
    /// <summary>
    /// This is the horizontal walking velocity, and Start lowers it to 0.8 when there are no legs.
    /// </summary>
    private float walkspeed=1.7f;
    /// <summary>
    /// This counts down to the next random action when there is no head.
    /// </summary>
    private float badtimer=0.5f;
    private float dyingtimer=3f;
    public Sprite[] guypic;
    /// <summary>
    /// Facing is 1 for right and -1 for left. ArmScript reads it, and it flips the sprite's x
    /// scale.
    /// </summary>
    public int facing=1;
    private bool walking;
    private bool jumping;
    private bool nohead;
    /// <summary>
    /// The random action without a head is 1 for jet, 2 for cheese, 3 for right, 4 for left and 0
    /// for none. It repeats while presstimer stays positive.
    /// </summary>
    private int badpress;
    private float presstimer;    
    /// <summary>
    /// This is true only on the frame an action is picked, so each random action requests NeedDuh
    /// once.
    /// </summary>
    private bool newduh;
    private bool leftpress;
    private bool rightpress;
    /// <summary>
    /// stucktimer keeps a legless hop counted as jumping for up to one second.
    /// </summary>
    private float stucktimer;
    /// <summary>
    /// During the wind-up frames of the one-leg and no-leg cycles, walk input sets zero horizontal
    /// speed.
    /// </summary>
    private bool stopmove;
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetInt("HasHead")==0) { nohead=true; }
        if (PlayerPrefs.GetInt("NumLegs")==0) { walkspeed=0.8f; }
    }

    // Update is called once per frame
    void Update()
    {
        rightpress=false;
        leftpress=false;
        if (Input.GetKey(KeyCode.D)) { rightpress=true; }
        if (Input.GetKey(KeyCode.A)) { leftpress=true; }
        // Without a head, real A and D are ignored while a random action is running.
        if (nohead && presstimer>0) { rightpress=false; leftpress=false; }
        // While dying, only the random tilt runs each frame, and the Death scene loads once three
        // seconds have passed.
        if (PlayerPrefs.GetInt("Dying")==1) {
            dyingtimer=dyingtimer-Time.deltaTime;
            if (dyingtimer<0) {
                SceneManager.LoadScene("Death");

            }
            
            Vector3 dp= transform.position;
            dp.x+=Random.Range(-0.3f,0.3f);
            dp.y+=Random.Range(-0.3f,0.3f);
            transform.rotation=Quaternion.identity;
            transform.Rotate(0,0,Random.Range(-70f,70f));
            return;
        }

        if (nohead) {
            badtimer=badtimer-Time.deltaTime;
            if (badtimer<0) {                
                // Integer Random.Range excludes its upper bound, so badpress becomes 1 to 4.
                badpress=Random.Range(1,5);
                Debug.Log("BADPRESS "+badpress);
                badtimer=Random.Range(0.5f,3.5f);
                presstimer=Random.Range(0.2f,0.8f);
                leftpress=false;
                rightpress=false;
                newduh=true;
                // Without a jetpack or fuel a random jet press is cancelled so no "duh" plays for
                // nothing.
                if (badpress==1 && (PlayerPrefs.GetInt("HasPack")==0 || PlayerPrefs.GetInt("Fuel")<=0)) {
                    newduh=false;
                    badpress=0;
                    presstimer=0;
                }
            }
        }
        // A random jet zeroes presstimer on its first frame, so badpress 1 clears at the end of
        // that frame and it fires once.
        if (Input.GetKeyDown(KeyCode.W) || badpress==1) {
            // These returns end the whole Update for this frame, so the later steps, including the
            // level-end check, are skipped.
            if (PlayerPrefs.GetInt("Fuel")<=0) {
                return;
            }
            if (PlayerPrefs.GetInt("HasPack")==0) {
                return;
            }
            if (badpress==1 && newduh) { PlayerPrefs.SetInt("NeedDuh",1); presstimer=0; }
            animstep=10;
            Rigidbody2D rb = GetComponent<Rigidbody2D>();
            Vector3 newvel = rb.velocity;
            // Each jet adds 5 to vertical speed and spends one Fuel. For example, Fuel 1 becomes
            // 0, after which jets stop.
            newvel.y=newvel.y+5f;
            rb.velocity = newvel;
            jumping=true;
            PlayerPrefs.SetInt("NeedJetSound",1);
            var jet = gameObject.GetComponentInChildren<JetPackScript>();
            // The jetpack child then spawns puffs for one second.
            jet.StartCloud();
            int f=PlayerPrefs.GetInt("Fuel");
            PlayerPrefs.SetInt("Fuel",f-1);
        }
        // Legless hops set stucktimer to keep jumping true for a second; otherwise landing clears
        // it.
        if (stucktimer>0) {
            stucktimer=stucktimer-Time.deltaTime;
            if (stucktimer<=0) {
                jumping=false;
            }
        }
        bool normalcheese=Input.GetKeyDown(KeyCode.S);

        if (normalcheese || badpress==2) {
            // A random drop also cuts the wait to the next pick to 30 percent, and zeroing
            // presstimer ends the action this frame.
            if (badpress==2 && newduh) { PlayerPrefs.SetInt("NeedDuh",1); badtimer*=0.3f; presstimer=0; }
            var newcheese = Instantiate(cheese,new Vector3(transform.position.x+Random.Range(-0.1f,0.1f),transform.position.y-0.4f,-3),Quaternion.identity);
            newcheese.Rotate(new Vector3(0,0,Random.Range(-90,90)));
            Vector3 newPos=transform.position;
            newPos.y+=0.2f;
            // Dropping cheese lifts the guy 0.2, and a real S press also nudges it 0.1 in the
            // facing direction.
            if (normalcheese) { newPos.x+=0.1f*facing;}
            transform.position=newPos;
            PlayerPrefs.SetInt("NeedCheeseSound",1);

        }
        if (PlayerPrefs.GetInt("NumLegs")==2) {
            // walking still holds last frame's result here. When it was false on the ground, the
            // cycle resets and sideways speed stops.
            if (!walking && !jumping) { animstep=0; delay=0; Rigidbody2D rb = GetComponent<Rigidbody2D>(); Vector3 newvel = rb.velocity; newvel.x=0; rb.velocity = newvel;}
            walking=false;
            if (rightpress || badpress==3) {
                // Horizontal input does nothing in the air, so a jet jump keeps the sideways speed
                // it started with.
                if (!jumping) {
                    Rigidbody2D rb = GetComponent<Rigidbody2D>();
                    Vector3 newvel = rb.velocity;
                    newvel.x=walkspeed;
                    rb.velocity=newvel;
                    walking=true;
                    facing=1;
                    if (badpress==3 && newduh) { PlayerPrefs.SetInt("NeedDuh",1); }
                }
            }
            if (leftpress || badpress==4) {
                if (!jumping) {
                    Rigidbody2D rb = GetComponent<Rigidbody2D>();
                    Vector3 newvel = rb.velocity;
                    newvel.x=-walkspeed;
                    rb.velocity=newvel;
                    walking=true;
                    facing=-1;
                    if (badpress==4 && newduh) { PlayerPrefs.SetInt("NeedDuh",1); }
                }
            }
            if (jumping) {
                // With two legs, guypic 5 is the airborne pose and guypic 0 to 4 form the walk
                // cycle.
                GetComponent<SpriteRenderer>().sprite=guypic[5];
            } else {
                delay=delay-Time.deltaTime;
                if (delay<0) {
                    // Each step shows one frame for 0.05 s. For example, animstep 0 shows Frame 0
                    // and moves to 1, and animstep 4 shows Frame 4 and wraps to 0.
                    switch (animstep) {
                        case 0:
                        animstep=1;
                        delay=0.05f;
                        Frame=0;
                        break;
                        case 1:
                        animstep=2;
                        delay=0.05f;
                        Frame=1;
                        break;
                        case 2:
                        animstep=3;
                        delay=0.05f;
                        Frame=2;
                        break;
                        case 3:
                        animstep=4;
                        delay=0.05f;
                        Frame=3;
                        break;
                        case 4:
                        animstep=0;
                        delay=0.05f;
                        Frame=4;
                        break;
                    }
                    GetComponent<SpriteRenderer>().sprite=guypic[Frame]; 
                }
                Vector3 newsize = transform.localScale;
                // An x scale of 0.3 times facing mirrors the sprite when facing left.
                newsize.x=0.3f*facing;
                transform.localScale=newsize; 
            }
        }
         // With one leg the guy hops. Frames 1 to 3 are a wind-up with movement held, step 24 adds
         // 2.5 upward, and guypic 4 is the airborne pose.
         if (PlayerPrefs.GetInt("NumLegs")==1) {
            if (!walking && !jumping) { animstep=20; delay=0; Rigidbody2D rb = GetComponent<Rigidbody2D>(); Vector3 newvel = rb.velocity; newvel.x=0; rb.velocity = newvel;}
            walking=false;
            if (rightpress || badpress==3) {
                if (!jumping) {
                    Rigidbody2D rb = GetComponent<Rigidbody2D>();
                    Vector3 newvel = rb.velocity;
                    if (stopmove) { newvel.x=0; } else { newvel.x=walkspeed; }
                    rb.velocity=newvel;
                    walking=true;
                    facing=1;
                    if (badpress==3 && newduh) { PlayerPrefs.SetInt("NeedDuh",1); }
                }
            }
            if (leftpress|| badpress==4) {
                if (!jumping) {
                    Rigidbody2D rb = GetComponent<Rigidbody2D>();
                    Vector3 newvel = rb.velocity;
                    if (stopmove) { newvel.x=0; } else { newvel.x=-walkspeed; }
                    rb.velocity=newvel;
                    walking=true;
                    facing=-1;
                    if (badpress==4 && newduh) { PlayerPrefs.SetInt("NeedDuh",1); }
                }
            }
            if (jumping) {
                GetComponent<SpriteRenderer>().sprite=guypic[4];
            } else {
                delay=delay-Time.deltaTime;
                if (delay<0) {
                    switch (animstep) {
                        // Frame 0 shows for 0.05 s, frames 1 and 2 for 0.08 s each and frame 3 for
                        // 0.05 s. Step 24 keeps frame 3 for a 0.4 s hop.
                        case 20:
                        delay=0.05f;
                        Frame=0;
                        animstep=21;
                        break;
                        case 21:
                        animstep=22;
                        delay=0.08f;
                        Frame=1;
                        stopmove=true;
                        break;
                        case 22:
                        animstep=23;
                        delay=0.08f;
                        Frame=2;
                        stopmove=true;
                        break;
                        case 23:
                        animstep=24;
                        delay=0.05f;
                        Frame=3;
                        stopmove=true;
                        break;
                        case 24:
                        // This hop leaves jumping false, so walk input still sets sideways speed
                        // while airborne.
                        Rigidbody2D rb = GetComponent<Rigidbody2D>();
                        Vector3 newvel = rb.velocity;
                        newvel.y=newvel.y+2.5f;
                        rb.velocity=newvel;
                        animstep=20;
                        delay=0.4f;
                        stopmove=false;
                        break;
                    }
                    GetComponent<SpriteRenderer>().sprite=guypic[Frame]; 
                }
                Vector3 newsize = transform.localScale;
                newsize.x=0.3f*facing;
                transform.localScale=newsize;
            }
        }
          // With no legs the sprite is never changed. The guy waits 0.15 s, is held still for 0.3
          // s, then hops 2.5 upward.
          if (PlayerPrefs.GetInt("NumLegs")==0) {
            if (!walking && !jumping) { animstep=30; delay=0; Rigidbody2D rb = GetComponent<Rigidbody2D>(); Vector3 newvel = rb.velocity; newvel.x=0; rb.velocity = newvel;}
            walking=false;
            if (rightpress || badpress==3) {
                if (!jumping) {
                    Rigidbody2D rb = GetComponent<Rigidbody2D>();
                    Vector3 newvel = rb.velocity;
                    if (stopmove) { newvel.x=0; } else { newvel.x=walkspeed; }
                    rb.velocity=newvel;
                    walking=true;
                    facing=1;
                    if (badpress==3 && newduh) { PlayerPrefs.SetInt("NeedDuh",1); }
                }
            }
            if (leftpress || badpress==4) {
                if (!jumping) {
                    Rigidbody2D rb = GetComponent<Rigidbody2D>();
                    Vector3 newvel = rb.velocity;
                    if (stopmove) { newvel.x=0; } else { newvel.x=-walkspeed; }
                    rb.velocity=newvel;
                    walking=true;
                    facing=-1;
                    if (badpress==4 && newduh) { PlayerPrefs.SetInt("NeedDuh",1); }
                }
            }
            if (!jumping) {
                delay=delay-Time.deltaTime;
                if (delay<0) {
                    switch (animstep) {
                        case 30:
                        delay=0.15f;
                        animstep=31;
                        stopmove=true;
                        break;
                        case 31:
                        animstep=32;
                        delay=0.3f;
                        stopmove=true;
                        break;
                        case 32:
                        Rigidbody2D rb = GetComponent<Rigidbody2D>();
                        Vector3 newvel = rb.velocity;
                        newvel.y=newvel.y+2.5f;
                        rb.velocity=newvel;
                        // Marking the hop as jumping blocks walk input and the wind-up. stucktimer
                        // clears it after one second even if no landing contact comes.
                        jumping=true;
                        stucktimer=1.0f;
                        animstep=30;
                        delay=0.4f;
                        stopmove=false;
                        break;
                    }
                    
                    
                }
                Vector3 newsize = transform.localScale;
                newsize.x=0.3f*facing;
                transform.localScale=newsize; 
            }
        }
        // Passing x 8.4 raises Level by one. Reaching Level 6 loads Victory, and any other level
        // loads ScrapChoice.
        if (transform.position.x>8.4f) {
            PlayerPrefs.SetInt("Level",PlayerPrefs.GetInt("Level")+1);
            if (PlayerPrefs.GetInt("Level")==6) {
                SceneManager.LoadScene("Victory");
            } else {
                SceneManager.LoadScene("ScrapChoice");
            }
        }
        // Once presstimer goes negative the random action ends, and clearing newduh keeps NeedDuh
        // to one request per pick.
        presstimer=presstimer-Time.deltaTime;
        if (presstimer<0) { badpress=0; }
        newduh=false;
        Debug.Log("AS = "+animstep+" jumping="+jumping+" walking="+walking+" delay = "+delay+" stucktimer="+stucktimer);
    }
    void OnCollisionEnter2D(Collision2D theCollision) {
        foreach (ContactPoint2D contact in theCollision.contacts) {
            // A contact whose normal has y above 0.5 counts as standing on a floor, while walls
            // and ceilings leave the jump going.
            if (contact.normal.y>0.5) {
                jumping=false;
               if (PlayerPrefs.GetInt("NumLegs")==2) {
                animstep=0; }
                if (PlayerPrefs.GetInt("NumLegs")==1) {
                animstep=20; }
                if (PlayerPrefs.GetInt("NumLegs")==0) {
                animstep=30; }
                break;
            }
        }

    }
}
