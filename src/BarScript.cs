/*
 * Eases a bar toward the Fuel preference over ten, shrinking its width and sliding it left as fuel
 * drops.
 */
using UnityEngine;

public class BarScript : MonoBehaviour
{
    public float curfill;
    
    void Start()
    {
        curfill=1.0f;
    }

    // Update is called once per frame
    void Update()
    {
        float wantfill=PlayerPrefs.GetInt("Fuel")/10.0f;
        // Each frame closes the gap by deltaTime times its size.
        curfill=curfill+(wantfill-curfill)*Time.deltaTime;
        Vector3 newscale = new Vector3(0.8f*curfill,0.8f,1.0f);
        transform.localScale = newscale;
        Vector3 newpos = new Vector3(-7-1.9f*(1-curfill),3.6f,-0.2f);
        transform.position = newpos;
    }
}
