/*
 * Holds debug and pause flags and a menu name; pausing sets timeScale 0, resuming 1.
 */
using UnityEngine;

public class ControllerGUIDebugHUDManagerWEB : MonoBehaviour {
    public bool isDebugScreen;
    public bool isPaused;
    public string stringMainMenuToExit;

    public void PauseResumeGame() {
        isPaused = !isPaused;
        Time.timeScale = isPaused ? 0 : 1;
    }
}
