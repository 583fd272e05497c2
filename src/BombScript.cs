/*
 * A bomb that explodes on touching anything except another bomb or an enemy. It sets NeedBoom,
 * spawns a 0.2-scale blast just below itself and destroys itself.
 */
using UnityEngine;

public class BombScript : MonoBehaviour
{
    public Transform blast;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter2D(Collision2D collision){
        // Skipping bombs and enemies keeps bombs from bursting on each other or on their dropper.
        if (collision.gameObject.GetComponent<BombScript>()) {
            return;
        }
        if (collision.gameObject.GetComponent<EnemyScript>()) {
            return;
        }
        PlayerPrefs.SetInt("NeedBoom",1);
        var newtrans = transform.position;
        newtrans.y=newtrans.y-0.2f;
        var b = Instantiate(blast,newtrans,Quaternion.identity);
        Vector3 scale = new Vector3(0.2f,0.2f,1.0f);
        b.localScale=scale;
        Destroy(gameObject);
    }
}
