/*
 * A door that, after TriggerDoor, shrinks from height 1 to 0 over one second, with its width kept
 * at 0.47/0.95 of its height, then destroys itself.
 */
using UnityEngine;

public class DoorScript : MonoBehaviour
{
    private bool dying;
    private float timer;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (dying) {
            timer=timer-Time.deltaTime;
            Vector3 newscale = new Vector3(timer*0.47f/0.95f,timer,1);
            transform.localScale=newscale;
            if (timer<0.0f) {
                Destroy(gameObject);
            }
        }
    }
    public void TriggerDoor(){
        timer=1f;
        dying=true;
    }
}
