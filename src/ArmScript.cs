/*
 * Aims an arm at the mouse and fires a shot along that aim on Fire1, but only while the HasArm
 * preference is nonzero. The angle comes from the mouse's horizontal screen fraction and the
 * parent GuyScript's facing. Each shot also sets the NeedShot flag.
 */
using UnityEngine;

public class ArmScript : MonoBehaviour
{
    public Transform shot;   
    void Start()
    {
        if (PlayerPrefs.GetInt("HasArm")==0) {
            Destroy(gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        float cos;
        float sin;
        Vector3 pos = Input.mousePosition;
        float xpos= pos.x/Screen.width;
        // This stretches 0..1 to -0.2..1.2 so the clamp is reached near each edge. For example,
        // with facing 1 the screen centre gives 0.5 and angle 0, while the left edge gives -0.2,
        // which is 126 clamped to 90.
        xpos=-0.2f+xpos*1.4f;            
        float angle;
        int f= GetComponentInParent<GuyScript>().facing;
        if (f<0) {
            angle=-90+180*xpos;
        } else {
            angle=90-180*xpos;            
        }

        if (angle< -90) { angle=-90; }
        if (angle>90) { angle= 90; }

        transform.rotation = Quaternion.identity;
        transform.Rotate(new Vector3(0,0,angle));
        cos=Mathf.Cos(Mathf.Deg2Rad*angle);
        sin=Mathf.Sin(Mathf.Deg2Rad*angle);
        if (f==1) { sin= -sin; }
        if (Input.GetButtonDown("Fire1")) { 
            var shott=Instantiate(shot,new Vector3(transform.position.x+ 0.6f*sin,transform.position.y+0.6f*cos),Quaternion.identity);
            shott.GetComponent<Rigidbody2D>().velocity= new Vector3(sin*3,cos*3,0);
            PlayerPrefs.SetInt("NeedShot",1);
        }        
    }

 
}
