/*
 * Drives a touch-operated in-game menu. While Control.isMenuUp is set, each new touch is cast as a
 * ray, and the name of the box it strikes picks the action. Some actions leave the menu: continue,
 * snapshot, quit, and a ten-tap shortcut that moves the player and resets several areas. The
 * others change settings held in the static Control class and update the tick-box textures to
 * match. The settings page is reached by sliding the menu camera sideways with the SmoothMove
 * coroutine, which needs the camera reference that Start looks up.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Menu : MonoBehaviour
{
    public Renderer display;
    public Material[] Querry_SoilMaterials;

    int screenHeight;
    int xLocation;
    /// <summary>
    /// Counts taps on XonBox across menu visits and goes back to zero once the shortcut fires.
    /// </summary>
    int cheat;
    Ray ray;
    RaycastHit hit;
    /// <summary>
    /// Set by SmoothMove for the length of a slide.
    /// </summary>
    bool isMoving;

    /// <summary>
    /// Scratch reference reused by each action for whatever object it has just looked up by name;
    /// its value has no meaning between taps.
    /// </summary>
    GameObject tGO;
    GameObject cam;
    Renderer[] allRenderers;

    // Use this for initialization
    public virtual void Start()
    {
        screenHeight = Screen.height;
        // Half the difference between screen width and height. For example, 1920 x 1080 gives
        // (1920 - 1080) / 2 = 420.
        xLocation = (Screen.width - (Screen.height)) / 2;
        // SmoothMove moves this object. A menu camera named _MenuCamera must therefore be active
        // when Start runs, because GameObject.Find only returns active objects.
        cam = GameObject.Find("_MenuCamera");
    }

    // Update is called once per frame
    public virtual void Update()
    {
        // Only the first touch is read, and only while the menu is up, so touches during play
        // never reach these boxes.
        int touchCount = Input.touchCount;
        if (touchCount > 0 && Control.isMenuUp)
        {
            var theTouch = Input.GetTouch(0);
            // The ray comes from the camera attached to this same object through the legacy camera
            // shortcut, not from Control.mainCamera.
            ray = camera.ScreenPointToRay(theTouch.position);

            // Boxes farther than 100 units along the ray are ignored, and only the nearest
            // collider counts.
            if (Physics.Raycast(ray, out hit, 100))
            {
                // Acting only on the Began phase gives one action per tap instead of one per frame
                // while the finger rests on the box.
                if (theTouch.phase == TouchPhase.Began)
                {
                    // The player's TouchNav is fetched on every tap that hits something, because
                    // both the continue path and the XonBox path end by calling its setGUI.
                    TouchNav nav = (TouchNav)GameObject.Find("_Player").GetComponent(typeof(TouchNav));

                    //continue 
                    if (hit.transform.name == "ContinueBox")
                    {
                        // Closing the menu means clearing the flag, swapping cameras back and
                        // letting the player move again; the XonBox path repeats these same four
                        // steps.
                        Control.isMenuUp = false;
                        Control.mainCamera.enabled = true;
                        Control.menuCamera.enabled = false;
                        Control.playerMovmentDisabled = false;

                        // Only the renderers under _Menu are switched off, so _Menu itself stays
                        // active and GameObject.Find can still reach it and its children later.
                        tGO = GameObject.Find("_Menu");
                        allRenderers = tGO.GetComponentsInChildren<Renderer>();
                        foreach (Renderer rend in allRenderers)
                            rend.enabled = false;

                        tGO = GameObject.Find("TBC");
                        // TBC's _Color becomes white with zero alpha.
                        tGO.transform.renderer.material.SetColor("_Color", new Color(1, 1, 1, 0));
                        nav.setGUI();
                    }

                    //snapshot
                    if (hit.transform.name == "SnapshotBox")
                    {
                        // Snapshot switches to the main camera and hides the menu. Unlike
                        // continue, it leaves isMenuUp set and player movement disabled.
                        Control.menuCamera.enabled = false;
                        Control.mainCamera.enabled = true;
                        CameraShot camShot = (CameraShot)Control.mainCamera.GetComponent(typeof(CameraShot));
                        tGO = GameObject.Find("_Menu");
                        allRenderers = tGO.GetComponentsInChildren<Renderer>();
                        foreach (Renderer rend in allRenderers)
                            rend.enabled = false;

                        // The capture runs as a coroutine started on this Menu component, so it
                        // stops if this component is disabled or destroyed.
                        StartCoroutine(camShot.screenShot());
                    }

                    //exit
                    if (hit.transform.name == "ExitBox")
                        Application.Quit();
                    else
                    {
                        //xon
                        if (hit.transform.name == "XonBox")
                        {
                            // Ten taps are needed. The tenth tap takes cheat from 9 to 10, which
                            // passes the > 9 test and resets the count to 0.
                            cheat++;
                            if (cheat > 9)
                            {
                                cheat = 0;
                                // The player is placed at (-15, 5, -35) and then detached from any
                                // parent. Detaching keeps that world position.
                                Control.player.transform.position = new Vector3(-15, 5, -35);
                                Control.player.transform.parent = null;

                                // myLOD on _Control hides the water, querry, orchard, orchardroom
                                // and egg groups and shows area.
                                myLOD lod = (myLOD)GameObject.Find("_Control").GetComponent(typeof(myLOD));
                                lod.showHide("water", false);
                                lod.showHide("querry", false);
                                lod.showHide("orchard", false);
                                lod.showHide("orchardroom", false);
                                lod.showHide("egg", false);
                                lod.showHide("area", true);
                                // Elevator states 1 and 2 are set to 1, and the two elevators are
                                // moved to match. Water_Elevator goes to the origin, and
                                // Orchard_Elevator goes to y = 43.75 with its _FadeValue at 0.
                                Control.elevatorState[1] = 1;
                                Control.elevatorState[2] = 1;

                                tGO = GameObject.Find("Water_Elevator");
                                tGO.transform.position = new Vector3(0, 0, 0);
                                tGO = GameObject.Find("Orchard_Elevator");
                                tGO.transform.position = new Vector3(0, 43.75f, 0);
                                tGO.renderer.material.SetFloat("_FadeValue", 0);

                                // The menu then closes just as it does for continue, except that
                                // TBC's colour is left unchanged.
                                Control.isMenuUp = false;
                                Control.mainCamera.enabled = true;
                                Control.menuCamera.enabled = false;
                                Control.playerMovmentDisabled = false;

                                tGO = GameObject.Find("_Menu");
                                allRenderers = tGO.GetComponentsInChildren<Renderer>();
                                foreach (Renderer rend in allRenderers)
                                    rend.enabled = false;

                                nav.setGUI();
                            }
                        }

                        //settings
                        if (hit.transform.name == "SettingsBox")
                            StartCoroutine(SmoothMove(-50, 0, 0.5f));
                        // SettingsBox slides the camera from x = -50 to x = 0 over half a second,
                        // and SettingsBackBox slides it back from 0 to -50.
                        if (hit.transform.name == "SettingsBackBox")
                            StartCoroutine(SmoothMove(0, -50, 0.5f));

                        // Each settings row acts as a radio group. The chosen option's tick box
                        // gets texture offset (0.25, 0) on its first material, the others get (0,
                        // 0), and the matching Control value is stored. Arrows sets simpleControls
                        // to true and Thumb sets it to false.
                        if (hit.transform.name == "ArrowsBox")
                        {
                            tGO = GameObject.Find("ArrowsTickBox");
                            tGO.transform.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(0.25f, 0));
                            tGO = GameObject.Find("ThumbTickBox");
                            tGO.transform.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(0, 0));
                            Control.simpleControls = true;
                        }
                        if (hit.transform.name == "ThumbBox")
                        {
                            tGO = GameObject.Find("ArrowsTickBox");
                            tGO.transform.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(0, 0));
                            tGO = GameObject.Find("ThumbTickBox");
                            tGO.transform.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(0.25f, 0));
                            Control.simpleControls = false;
                        }
                        // The three turn options store a turnSpeed of 0.75, 1.0 or 1.25.
                        if (hit.transform.name == "Turn1Box")
                        {
                            tGO = GameObject.Find("Turn1TickBox");
                            tGO.transform.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(0.25f, 0));
                            tGO = GameObject.Find("Turn2TickBox");
                            tGO.transform.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(0, 0));
                            tGO = GameObject.Find("Turn3TickBox");
                            tGO.transform.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(0, 0));
                            Control.turnSpeed = 0.75f;
                        }
                        if (hit.transform.name == "Turn2Box")
                        {
                            tGO = GameObject.Find("Turn1TickBox");
                            tGO.transform.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(0, 0));
                            tGO = GameObject.Find("Turn2TickBox");
                            tGO.transform.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(0.25f, 0));
                            tGO = GameObject.Find("Turn3TickBox");
                            tGO.transform.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(0, 0));
                            Control.turnSpeed = 1.0f;
                        }
                        if (hit.transform.name == "Turn3Box")
                        {
                            tGO = GameObject.Find("Turn1TickBox");
                            tGO.transform.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(0, 0));
                            tGO = GameObject.Find("Turn2TickBox");
                            tGO.transform.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(0, 0));
                            tGO = GameObject.Find("Turn3TickBox");
                            tGO.transform.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(0.25f, 0));
                            Control.turnSpeed = 1.25f;
                        }


                        // The three walk options store walkSpeed with the same three values.
                        if (hit.transform.name == "Walk1Box")
                        {
                            tGO = GameObject.Find("Walk1TickBox");
                            tGO.transform.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(0.25f, 0));
                            tGO = GameObject.Find("Walk2TickBox");
                            tGO.transform.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(0, 0));
                            tGO = GameObject.Find("Walk3TickBox");
                            tGO.transform.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(0, 0));
                            Control.walkSpeed = 0.75f;
                        }
                        if (hit.transform.name == "Walk2Box")
                        {
                            tGO = GameObject.Find("Walk1TickBox");
                            tGO.transform.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(0, 0));
                            tGO = GameObject.Find("Walk2TickBox");
                            tGO.transform.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(0.25f, 0));
                            tGO = GameObject.Find("Walk3TickBox");
                            tGO.transform.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(0, 0));
                            Control.walkSpeed = 1.0f;
                        }
                        if (hit.transform.name == "Walk3Box")
                        {
                            tGO = GameObject.Find("Walk1TickBox");
                            tGO.transform.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(0, 0));
                            tGO = GameObject.Find("Walk2TickBox");
                            tGO.transform.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(0, 0));
                            tGO = GameObject.Find("Walk3TickBox");
                            tGO.transform.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(0.25f, 0));
                            Control.walkSpeed = 1.25f;
                        }

                        // The toggle reads the current Control flag and flips it, so each tap
                        // inverts the state. The tick offset and the Vignetting renderer follow
                        // the new value.
                        if (hit.transform.name == "CCBox")
                            if (Control.isColorCorrectionOn)
                            {
                                tGO = GameObject.Find("CCTickBox");
                                tGO.transform.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(0, 0));
                                Control.isColorCorrectionOn = false;
                                tGO = GameObject.Find("Vignetting");
                                tGO.transform.renderer.enabled = false;
                            }
                            else
                            {
                                tGO = GameObject.Find("CCTickBox");
                                tGO.transform.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(0.25f, 0));
                                Control.isColorCorrectionOn = true;
                                tGO = GameObject.Find("Vignetting");
                                tGO.transform.renderer.enabled = true;
                            }

                        // The frame-rate readout uses the same toggle pattern, switching the
                        // GUIText on FPStext on or off.
                        if (hit.transform.name == "FPSBox")
                            if (Control.isFpsShowing)
                            {
                                tGO = GameObject.Find("FPSTickBox");
                                tGO.transform.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(0, 0));
                                Control.isFpsShowing = false;
                                ((GUIText)GameObject.Find("FPStext").GetComponent(typeof(GUIText))).enabled = false;
                            }
                            else
                            {
                                tGO = GameObject.Find("FPSTickBox");
                                tGO.transform.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(0.25f, 0));
                                Control.isFpsShowing = true;
                                ((GUIText)GameObject.Find("FPStext").GetComponent(typeof(GUIText))).enabled = true;
                            }


                        // GameStateSaver on _Control is looked up on every tap that reaches this
                        // point, whichever box was hit. The Disp rows store the level in
                        // Control.displacement and pass the same 0, 1 or 2 to SetDisplacement.
                        GameStateSaver displacementScript = (GameStateSaver)GameObject.Find("_Control").GetComponent(typeof(GameStateSaver));

                        if (hit.transform.name == "Disp1Box")
                        {
                            tGO = GameObject.Find("Disp1TickBox");
                            tGO.transform.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(0.25f, 0));
                            tGO = GameObject.Find("Disp2TickBox");
                            tGO.transform.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(0, 0));
                            tGO = GameObject.Find("Disp3TickBox");
                            tGO.transform.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(0, 0));
                            Control.displacement = 0;
                            displacementScript.SetDisplacement(0);
                        }
                        if (hit.transform.name == "Disp2Box")
                        {
                            tGO = GameObject.Find("Disp1TickBox");
                            tGO.transform.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(0, 0));
                            tGO = GameObject.Find("Disp2TickBox");
                            tGO.transform.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(0.25f, 0));
                            tGO = GameObject.Find("Disp3TickBox");
                            tGO.transform.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(0, 0));
                            Control.displacement = 1;
                            displacementScript.SetDisplacement(1);
                        }
                        if (hit.transform.name == "Disp3Box")
                        {
                            tGO = GameObject.Find("Disp1TickBox");
                            tGO.transform.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(0, 0));
                            tGO = GameObject.Find("Disp2TickBox");
                            tGO.transform.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(0, 0));
                            tGO = GameObject.Find("Disp3TickBox");
                            tGO.transform.renderer.materials[0].SetTextureOffset("_MainTex", new Vector2(0.25f, 0));
                            Control.displacement = 2;
                            displacementScript.SetDisplacement(2);
                        }
                    }

                }
            }
        }
    }

    /// <summary>
    /// Slides the menu camera along x from start to offset, keeping y at -30 and z at -185, eased
    /// with SmoothStep. Each frame t grows by deltaTime / seconds; with seconds = 0.5 at 60 frames
    /// per second, each step adds about 0.033, so the slide takes about 30 frames. The loop runs
    /// while t &lt;= 1, so its last pass has t just above 1. Mathf.SmoothStep clamps t to the range
    /// 0 to 1, so the camera ends exactly at offset.
    /// </summary>
    public virtual IEnumerator SmoothMove(float start, float offset, float seconds)
    {
        // isMoving stays true from the first frame until the loop ends.
        isMoving = true;
        float t = 0;
        while (t <= 1)
        {
            t += Time.deltaTime / seconds;
            cam.transform.position = Vector3.Lerp(new Vector3(start, -30, -185), new Vector3(offset, -30, -185), Mathf.SmoothStep(0, 1, t));
            yield return null;
        }
        isMoving = false;
    }
}
