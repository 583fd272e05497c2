/*
 * Removes the head object, at start or on any later frame, while HasHead is 0.
 */
using UnityEngine;

public class HeadScript : MonoBehaviour
{
    
    void Start()
    {
        if (PlayerPrefs.GetInt("HasHead")==0) {
            Destroy(gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetInt("HasHead")==0) {
            Destroy(gameObject);
        }
    }
}
