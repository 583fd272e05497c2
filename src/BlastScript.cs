/*
 * A blast that grows and flickers until its scale passes 0.6, then destroys itself. On spawn it
 * hurts the first Guy-tagged object once, but only if it is within 0.8 horizontally and 1.1
 * vertically.
 */
using UnityEngine;

public class BlastScript : MonoBehaviour
{
    private SpriteRenderer spr;
    private Vector3 opos;
    void Start()
    {
        opos=transform.position;
        GameObject[] guys=GameObject.FindGameObjectsWithTag("Guy");
        Vector3 gpos = guys[0].transform.position;
        float dist= Mathf.Abs(gpos.x-opos.x);
        if (dist<0.8f) {
            dist= Mathf.Abs(gpos.y-opos.y);
            if (dist<1.1f) {
                Debug.Log("Close enough Y"+dist);
                // A hit lowers Health by one and sets NeedOuch. If Health falls below one it sets
                // Dying, then asks the Sky object's LandMaker to refresh the health display.
                int h=PlayerPrefs.GetInt("Health");
                h--;
                PlayerPrefs.SetInt("NeedOuch",1);
                PlayerPrefs.SetInt("Health",h);
                if (h<1) {
                    PlayerPrefs.SetInt("Dying",1);
                }
                guys=GameObject.FindGameObjectsWithTag("Sky");
                guys[0].GetComponent<LandMaker>().DoHealth();
            }
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        spr=GetComponent<SpriteRenderer>();
        Color tempcol= new Color(Random.Range(0.6f,1.0f),Random.Range(0.5f,0.8f),0.5f);
        spr.color=tempcol;
        Vector3 scale=transform.localScale;
        // Scale compounds by 1+4·deltaTime per frame. From a bomb's 0.2 spawn scale it passes 0.6
        // after about 0.27 s.
        scale.x=scale.x*(1+4*Time.deltaTime);
        scale.y=scale.x;
        transform.localScale=scale;
        if (scale.x>0.6f) {
            Destroy(gameObject);
        }
        transform.rotation = Quaternion.identity;
        transform.Rotate(new Vector3(0,0,Random.Range(-180f,180f)));
        

    }
}
