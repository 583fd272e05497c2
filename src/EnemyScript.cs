/*
 * An alien that drifts toward random target points and drops bombs on a cooldown. When a shot hits
 * it, it tumbles downward for three seconds. Update runs either the falling branch or the drifting
 * branch, and the collision handler switches it into falling. After the fall ends it drifts again
 * from wherever it landed. It sets the NeedThump, NeedBomb and NeedAlienHit flags in preferences.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour
{
    public Transform bomb;
    private float timer;
    private float shottimer;
    private Vector3 targetpoint;
    private bool falling;
    private float fallvel;
    private float lastxvel;
    private bool thumped;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 pos = transform.position;
        if (falling) {
            timer=timer-Time.deltaTime;
            // While falling it keeps its last per-frame drift step as sideways motion until it
            // hits the floor at -3.6.
            pos.x+=lastxvel;
            if (pos.y<-0.3 && !thumped) { thumped=true; PlayerPrefs.SetInt("NeedThump",1); }
            pos.y+=fallvel;
            if (pos.y<-3.6) { pos.y=-3.6f; lastxvel=0; }
            // fallvel is added per frame, so it starts 0.1 upward and turns downward after 0.2 s.
            fallvel-=0.5f*Time.deltaTime;
            transform.position=pos;
            if (timer<0) {
                falling=false;
                transform.rotation=Quaternion.identity;
            }
            return;
        }
        timer=timer-Time.deltaTime;
        if (timer<0) {
            // Each new target lasts 0.5 to 3 s, and movement covers deltaTime times the remaining
            // gap per frame.
            targetpoint.x=Random.Range(-5f,5f);
            targetpoint.y=Random.Range(-2f,3f);
            timer=Random.Range(0.5f,3f);
        }
        pos.x+=((targetpoint.x-pos.x)*Time.deltaTime);
        lastxvel=((targetpoint.x-pos.x)*Time.deltaTime);
        pos.y+=((targetpoint.y-pos.y)*Time.deltaTime);
        transform.position=pos;
        shottimer=shottimer-Time.deltaTime;
        // After the cooldown, a drop has chance 2·deltaTime/3 per frame, about two-thirds per
        // second. The next cooldown is 0.3 plus 0.1 per Level.
        if (shottimer<0 && Random.Range(0f,3f)<2*Time.deltaTime) {            
            Instantiate(bomb,new Vector3(transform.position.x+Random.Range(-0.1f,0.1f),transform.position.y-0.7f,-0.5f),Quaternion.identity);
            PlayerPrefs.SetInt("NeedBomb",1);
            shottimer=0.3f+0.1f*PlayerPrefs.GetInt("Level");
        }

    }
    void OnCollisionEnter2D(Collision2D collision) {
        if (collision.gameObject.GetComponent<ShotScript>()) {
            transform.Rotate(0,0,Random.Range(-40f,40f));
            falling=true;
            fallvel=0.1f;
            timer=3f;
            PlayerPrefs.SetInt("NeedAlienHit",1);
            thumped=false;
        }
    }




}
