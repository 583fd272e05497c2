/*
 * Menu buttons that free the cursor on start. On a click they load a scene chosen by ButtonID,
 * first setting preferences for the cases that start a game.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonScript : MonoBehaviour
{
    public int ButtonID;
    void Start()
    {
        Cursor.lockState=CursorLockMode.None;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnMouseDown(){
        switch (ButtonID) {
            case 1:
            SceneManager.LoadScene("Instructions");
            break;
            case 2:
            PlayerPrefs.SetInt("JustStarting",1);
            SceneManager.LoadScene("Game");
            break;
            case 5:
            // Case 5 retries using the stored LevelStartHealth and LevelStartFuel, while case 6
            // restarts with 10 of each. Both clear Dying so GuyScript skips its death countdown.
            PlayerPrefs.SetInt("Health",PlayerPrefs.GetInt("LevelStartHealth"));
            PlayerPrefs.SetInt("Fuel",PlayerPrefs.GetInt("LevelStartFuel"));
            SceneManager.LoadScene("Game");
            PlayerPrefs.SetInt("Dying",0);
            break;
            case 6:
            PlayerPrefs.SetInt("Health",10);
            PlayerPrefs.SetInt("Fuel",10);
            SceneManager.LoadScene("Game");
            PlayerPrefs.SetInt("Dying",0);
            break;
            case 10:
            SceneManager.LoadScene("Title");
            break;
        }
    }
}
