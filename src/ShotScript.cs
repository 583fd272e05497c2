using UnityEngine;

public class ShotScript : MonoBehaviour
{
    /// <summary>
    /// A shot puffs out on any contact; what it hit reacts on its own side.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision){
        PlayerPrefs.SetInt("NeedShotPuff",1);
        Destroy(gameObject);
    }
}
