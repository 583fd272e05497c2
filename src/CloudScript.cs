/*
 * A puff that fades from full alpha to zero over two seconds while growing, then destroys itself.
 */
using UnityEngine;

public class CloudScript : MonoBehaviour
{
    private float life;
    void Start()
    {
        life=2;
    }

    // Update is called once per frame
    void Update()
    {
        life=life-Time.deltaTime;
        Vector3 scale = transform.localScale;
        // To the fourth power this is about 1+0.4·deltaTime, so the scale grows about 1.5 times
        // each second.
        float factor = 100.0f/(100.0f-10.0f*Time.deltaTime);
        scale = scale*factor*factor*factor*factor;
        transform.localScale = scale;
        Color col = GetComponent<SpriteRenderer>().color;
        col.a=life/2;
        GetComponent<SpriteRenderer>().color = col;
        if (life<0) {
            Destroy(gameObject);
        }
    }
   
}
