/*
 * Reads hotkeys each frame and forwards them to the required ControllerGUIDebugHUDManagerWEB, then
 * enables or disables the two MouseLook components from the manager's pause and debug-screen flags
 * and a local mouse-free toggle.
 */
using UnityEngine;


[System.Serializable]
[RequireComponent(typeof(ControllerGUIDebugHUDManagerWEB))]
public class DebugOnWEB : MonoBehaviour {
    private MouseLook mouseLookOnPerson;
    private MouseLook mouseLookOnCamera;
    private ControllerGUIDebugHUDManagerWEB debugManager;

    private bool isMouseFree;

    void Start() {
        debugManager = GetComponent(typeof(ControllerGUIDebugHUDManagerWEB)) as ControllerGUIDebugHUDManagerWEB;

        mouseLookOnCamera = (Camera.main.GetComponent(typeof(MouseLook))) as MouseLook;
        // Requires the main camera to have a parent carrying MouseLook; both lookups run only
        // once.
        mouseLookOnPerson = (Camera.main.transform.parent.GetComponent(typeof(MouseLook))) as MouseLook;
    }

    void Update() {
        if (Input.GetKeyDown("x")) debugManager.isDebugScreen = !debugManager.isDebugScreen;
        if (Input.GetKeyDown("p")) debugManager.PauseResumeGame();
        if (Input.GetKeyDown(KeyCode.Escape)) Application.LoadLevel(debugManager.stringMainMenuToExit);
        if (Input.GetKeyDown("m")) isMouseFree = !isMouseFree;

        // Look is off while paused, or while the debug screen shows and 'm' hasn't freed the
        // mouse; debug screen plus freed mouse, unpaused, keeps it on.
        mouseLookOnPerson.enabled = !(debugManager.isPaused || ( debugManager.isDebugScreen && !isMouseFree ));
        mouseLookOnCamera.enabled = !(debugManager.isPaused || ( debugManager.isDebugScreen && !isMouseFree ));
    }
}
