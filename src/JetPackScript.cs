/*
 * A jetpack that stays only while HasPack is nonzero. Each StartCloud call gives it one second of
 * puffs.
 */
using UnityEngine;

public class JetPackScript : MonoBehaviour
{
    public float timer;
    public float subtimer;
    public Transform cloud;
    void Start()
    {
        if (PlayerPrefs.GetInt("HasPack")==0) {
            Destroy(gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetInt("HasPack")==0) {
            Destroy(gameObject);
        }
        if (timer>0) {
            subtimer=subtimer-Time.deltaTime;
            timer=timer-Time.deltaTime;
            // While the timer runs, a cloud spawns every 0.05 s, which is about twenty per
            // StartCloud, just below the pack at z -3.
            if (subtimer<0) {
                subtimer=0.05f;
                MakeCloud();
            }
        }
    }

    public void StartCloud() {
        timer=1;
    }

    public void MakeCloud() {
        var cl = Instantiate(cloud,new Vector3(transform.position.x+Random.Range(-0.1f,0.1f),transform.position.y-0.2f,-3),Quaternion.identity);
            cl.Rotate(new Vector3(0,0,Random.Range(-90,90)));       
    }
}
