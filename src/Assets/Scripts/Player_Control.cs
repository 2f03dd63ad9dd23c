/*
 * Drives a first-person player each frame. Movement keys cross-fade body animations, and C toggles
 * crouch. A raycast from the centre of the view opens or closes tagged doors and runs the basement
 * stair sequence, while escape toggles pause. The camera is kept on the head bone, and footstep
 * and music audio are played. OnGUI repeats the same centre raycast within 4 units to pick a
 * crosshair texture and a short prompt label for whatever is hit. Update and OnGUI share position,
 * crosshairTexture and sube, and the stair sequence depends on sube flipping on each click and on
 * later checks of the stairs_down clip time to give control back.
 */
using System;

[System.Serializable]
public class Player_Control : UnityEngine.MonoBehaviour
{
    public MouseLook ownScript;
    
    public UnityEngine.Transform PlayerAnim;
    
    public UnityEngine.Transform PlayerHead;
    
    public UnityEngine.Texture2D[] crosshairTexture;
    
    public UnityEngine.Texture2D bordeDiff;
    
    public UnityEngine.Rect position;
    
    /// <summary>
    /// Toggled by C in Update; while true, the footstep loop is also stopped.
    /// </summary>
    public bool crouched;
    
    /// <summary>
    /// Taken from the parent in Awake; it is disabled while crouched and during the stair clip, and
    /// flipped by escape.
    /// </summary>
    private CharacterMotor motor;
    
    public UnityEngine.AudioSource audio1;
    
    public UnityEngine.AudioSource audio2;
    
    public UnityEngine.AudioSource audio3;
    
    public UnityEngine.AnimationState Anim_GrabDone;
    
    public string Event_use;
    
    public Pausa_scr pausa;
    
    /// <summary>
    /// Set once the musica coroutine is started, so Update launches it only one time.
    /// </summary>
    private bool musicaActive;
    
    /// <summary>
    /// Flipped on every stair click; true plays stairs_down forward and shows "Climb down", false
    /// plays it backward from its end and shows "Climb up".
    /// </summary>
    public bool sube;
    
    public IsItRaining the_Rain;
    
    public bool pega;
    
    public bool equiped;
    
    /// <summary>
    /// sube starts true, so the first stair click flips it to false and takes the reverse-playback
    /// branch.
    /// </summary>
    public Player_Control() {
        this.Event_use = "";
        this.sube = true;
    }
    
    public virtual void Awake() {
        // Looked up by type name on the parent transform; Update dereferences motor without a
        // check, so the parent must carry a CharacterMotor.
        this.motor = ((CharacterMotor)(this.transform.parent.GetComponent("CharacterMotor")));
        this.audio3.clip = ((UnityEngine.AudioClip)(Boo.Lang.Runtime.RuntimeServices.Coerce(Boo.Lang.Runtime.RuntimeServices.GetSlice(this.GetComponent("TodoMusica"), "musicas", new object[] { 0 }), typeof(UnityEngine.AudioClip))));
        this.audio3.Play();
    }
    
    public virtual void Start() {
        // Resets every clip to normal speed before the per-clip setup; Walk is later set to 1 or
        // -1 for forward or backward.
        foreach (UnityEngine.AnimationState anim in this.PlayerAnim.animation) {
            anim.speed = 1f;
        }
        this.PlayerAnim.animation["Stand"].wrapMode = UnityEngine.WrapMode.Loop;
        this.PlayerAnim.animation["Walk"].wrapMode = UnityEngine.WrapMode.Loop;
        this.PlayerAnim.animation["Walk_Side_L"].wrapMode = UnityEngine.WrapMode.Loop;
        this.PlayerAnim.animation["Walk_Side_R"].wrapMode = UnityEngine.WrapMode.Loop;
        // ClampForever holds Jump and Crouch on their last frame, so the crouch pose stays until
        // it is played in reverse.
        this.PlayerAnim.animation["Jump"].wrapMode = UnityEngine.WrapMode.ClampForever;
        this.PlayerAnim.animation["Crouch"].wrapMode = UnityEngine.WrapMode.ClampForever;
        // Layer 1 lets Crouch blend over the base-layer walk and stand clips.
        this.PlayerAnim.animation["Crouch"].layer = 1;
        this.PlayerAnim.animation["stairs_down"].wrapMode = UnityEngine.WrapMode.Once;
        this.PlayerAnim.animation["Hammer_Hit"].wrapMode = UnityEngine.WrapMode.Once;
        // Layer 12 is also used for stairs_down, so both override the lower layers while playing.
        this.PlayerAnim.animation["Hammer_Hit"].layer = 12;
        // Grab_Done is kept in a field and set up as an additive layer-10 clip at full weight, so
        // it adds on top of whatever else plays.
        this.Anim_GrabDone = this.PlayerAnim.animation["Grab_Done"];
        this.Anim_GrabDone.layer = 10;
        this.Anim_GrabDone.blendMode = UnityEngine.AnimationBlendMode.Additive;
        this.Anim_GrabDone.wrapMode = UnityEngine.WrapMode.ClampForever;
        this.Anim_GrabDone.weight = 1f;
        // Centres the first crosshair texture with integer division; for example, a 1920x1080
        // screen and a 32x32 texture give x = 944, y = 524.
        this.position = new UnityEngine.Rect(((UnityEngine.Screen.width - this.crosshairTexture[0].width) / 2), ((UnityEngine.Screen.height - this.crosshairTexture[0].height) / 2), this.crosshairTexture[0].width, this.crosshairTexture[0].height);
        UnityEngine.Screen.lockCursor = true;
    }
    
    public virtual void Update() {
        // Recomputed every frame so the crosshair stays centred after a resolution change and
        // follows the size of whichever texture OnGUI last put in slot 0.
        this.position = new UnityEngine.Rect(((UnityEngine.Screen.width - this.crosshairTexture[0].width) / 2), ((UnityEngine.Screen.height - this.crosshairTexture[0].height) / 2), this.crosshairTexture[0].width, this.crosshairTexture[0].height);
        // Viewport (0.5, 0.5) is the centre of this object's camera, so the ray follows the
        // crosshair.
        UnityEngine.Ray ray = this.camera.ViewportPointToRay(new UnityEngine.Vector3(0.5f, 0.5f, 0.5f));
        UnityEngine.RaycastHit hit = new UnityEngine.RaycastHit();
        // A door toggles only with a hit within 4 units, the Moveable tag, the inventory closed
        // and a left click on this frame.
        if (((UnityEngine.Physics.Raycast(ray, out hit, 4f) && (hit.collider.gameObject.tag == "Moveable")) && (((Player_Inventory)this.GetComponent(typeof(Player_Inventory))).inventoryOff == true)) && UnityEngine.Input.GetMouseButtonDown(0)) {
            // The open flag is read late-bound from a Doors component, and the animation lives on
            // the hit transform's grandparent. Opening plays "open" from time 0 at speed 1, and
            // closing plays it from its end at speed -1.
            object isOpened = UnityScript.Lang.UnityRuntimeServices.GetProperty(hit.transform.GetComponent("Doors"), "open");
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(isOpened, false)) {
                hit.transform.parent.parent.animation["open"].time = 0f;
                hit.transform.parent.parent.animation["open"].speed = 1f;
                Boo.Lang.Runtime.RuntimeServices.SetProperty(hit.transform.GetComponent("Doors"), "open", true);
            }
            else {
                if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(isOpened, true)) {
                    hit.transform.parent.parent.animation["open"].time = hit.transform.parent.parent.animation["open"].length;
                    hit.transform.parent.parent.animation["open"].speed = -1f;
                    Boo.Lang.Runtime.RuntimeServices.SetProperty(hit.transform.GetComponent("Doors"), "open", false);
                }
            }
            hit.transform.parent.parent.animation.Play("open");
        }
        // Each key is checked on its own, so when several are held the last CrossFade issued in
        // this order sets the target clip.
        if (UnityEngine.Input.GetKey("w")) {
            this.PlayerAnim.animation["Walk"].speed = 1f;
            this.PlayerAnim.animation.CrossFade("Walk");
        }
        if (UnityEngine.Input.GetKey("s")) {
            // S reuses the Walk clip played backward instead of a separate clip.
            this.PlayerAnim.animation["Walk"].speed = -1f;
            this.PlayerAnim.animation.CrossFade("Walk");
        }
        if (UnityEngine.Input.GetKey("a")) {
            this.PlayerAnim.animation.CrossFade("Walk_Side_L");
        }
        if (UnityEngine.Input.GetKey("d")) {
            this.PlayerAnim.animation.CrossFade("Walk_Side_R");
        }
        if (UnityEngine.Input.GetKey("space")) {
            this.PlayerAnim.animation.Play("Jump");
        }
        if (UnityEngine.Input.GetKeyDown("c")) {
            // Entering crouch restarts Crouch from 0 and disables the motor so the player cannot
            // move while crouched.
            this.crouched = !this.crouched;
            if ((this.crouched == true)) {
                this.PlayerAnim.animation["Crouch"].time = 0f;
                this.PlayerAnim.animation["Crouch"].layer = 1;
                this.motor.enabled = false;
                if ((this.PlayerAnim.animation["Crouch"].time == this.PlayerAnim.animation["Crouch"].length)) {
                    this.PlayerAnim.animation["Crouch"].speed = 0f;
                }
                else {
                    this.PlayerAnim.animation["Crouch"].speed = 1f;
                }
            }
            else {
                if ((this.crouched == false)) {
                    // Leaving crouch plays Crouch backward from its end, drops it to layer 0 and
                    // gives movement back.
                    this.PlayerAnim.animation["Crouch"].time = this.PlayerAnim.animation["Crouch"].length;
                    this.PlayerAnim.animation["Crouch"].speed = -1f;
                    this.PlayerAnim.animation["Crouch"].layer = 0;
                    this.motor.enabled = true;
                }
            }
            this.PlayerAnim.animation.CrossFade("Crouch");
        }
        // Runs after the movement checks, so Stand is played only when no key at all is held.
        if ((UnityEngine.Input.anyKey == false)) {
            this.PlayerAnim.animation.Play("Stand");
        }
        UnityEngine.Ray ray1 = this.camera.ViewportPointToRay(new UnityEngine.Vector3(0.5f, 0.5f, 0.5f));
        UnityEngine.RaycastHit puertaSotano = new UnityEngine.RaycastHit();
        // Either stair collider name starts the sequence when clicked within 4 units.
        if ((UnityEngine.Physics.Raycast(ray1, out puertaSotano, 4f) && ((((puertaSotano.collider.gameObject.name == "basement_stair_col") || (puertaSotano.collider.gameObject.name == "basement_stair_col_down")) && UnityEngine.Input.GetMouseButtonDown(0))))) {
            this.sube = !this.sube;
            if ((this.sube == true)) {
                this.PlayerAnim.animation["stairs_down"].time = 0f;
                this.PlayerAnim.animation["stairs_down"].layer = 12;
                this.PlayerAnim.animation["stairs_down"].speed = 1f;
            }
            else {
                if ((this.sube == false)) {
                    this.PlayerAnim.animation["stairs_down"].time = this.PlayerAnim.animation["stairs_down"].length;
                    this.PlayerAnim.animation["stairs_down"].layer = 12;
                    this.PlayerAnim.animation["stairs_down"].speed = -1f;
                    // Before the reverse playback, the root is snapped to a fixed position and
                    // heading.
                    this.transform.root.position = new UnityEngine.Vector3(31.58368f, -1.920681f, -17.70837f);
                    this.transform.root.eulerAngles = new UnityEngine.Vector3(0, 88.25007f, 0);
                }
            }
            // Motor and the parent's MouseLook stay disabled for the whole clip; one of the two
            // checks below turns them back on.
            this.motor.enabled = false;
            ((MouseLook)(this.transform.parent.GetComponent(typeof(MouseLook)))).enabled = false;
            this.PlayerAnim.animation.Play("stairs_down");
        }
        // The forward case ends once the clip reaches 3 seconds: layer back to 0, root moved to a
        // fixed pose, control restored.
        if ((this.sube == true) && (this.PlayerAnim.animation["stairs_down"].time >= 3f)) {
            this.PlayerAnim.animation["stairs_down"].layer = 0;
            this.transform.root.position = new UnityEngine.Vector3(32.98368f, 4.594343f, -17.70837f);
            this.transform.root.eulerAngles = new UnityEngine.Vector3(0, 88.25007f, 0);
            this.motor.enabled = true;
            ((MouseLook)(this.transform.parent.GetComponent(typeof(MouseLook)))).enabled = true;
            this.PlayerAnim.animation.CrossFade("Stand");
        }
        // The reverse case ends when the clip time reaches 0 while still on layer 12; setting the
        // layer to 0 stops this block from repeating on later frames.
        if ((((this.sube == false) && (this.PlayerAnim.animation["stairs_down"].time <= 0)) && (this.PlayerAnim.animation["stairs_down"].layer == 12))) {
            this.transform.root.position = new UnityEngine.Vector3(30.98368f, -1.120564f, -17.70837f);
            this.transform.root.eulerAngles = new UnityEngine.Vector3(0, 88.25007f, 0);
            this.motor.enabled = true;
            ((MouseLook)(this.transform.parent.GetComponent(typeof(MouseLook)))).enabled = true;
            this.PlayerAnim.animation["stairs_down"].layer = 0;
        }
        // Player_Control_Pause reads pausa.enabled to lock mouse look and mute footsteps.
        if (UnityEngine.Input.GetKeyDown("escape")) {
            this.motor.enabled = !this.motor.enabled;
            this.pausa.enabled = !this.pausa.enabled;
        }
        // Runs after the animation calls, keeping this camera object on the head bone every frame.
        this.transform.position = new UnityEngine.Vector3(this.PlayerHead.transform.position.x, this.PlayerHead.transform.position.y, this.PlayerHead.transform.position.z);
        // GetKeyDown is true only on the press frame, so the footstep loop starts once and keeps
        // looping while keys are held. It stops when nothing is held or when crouched.
        if (((((UnityEngine.Input.GetKeyDown("w") || UnityEngine.Input.GetKeyDown("s")) || UnityEngine.Input.GetKeyDown("a")) || UnityEngine.Input.GetKeyDown("d")))) {
            this.audio1.clip = ((UnityEngine.AudioClip)(Boo.Lang.Runtime.RuntimeServices.Coerce(Boo.Lang.Runtime.RuntimeServices.GetSlice(this.GetComponent("TodoSonido"), "sonidos", new object[] { 0 }), typeof(UnityEngine.AudioClip))));
            this.audio1.loop = true;
            this.audio1.Play();
        }
        else {
            if ((UnityEngine.Input.anyKey == false || (this.crouched == true))) {
                this.audio1.loop = false;
                this.audio1.Stop();
            }
        }
        // Starts musica only while audio3 still holds the first music entry, and only once because
        // of musicaActive.
        if ((this.musicaActive == false) && (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.audio3.clip, Boo.Lang.Runtime.RuntimeServices.GetSlice(this.GetComponent("TodoMusica"), "musicas", new object[] { 0 })))) {
            this.StartCoroutine_Auto(this.musica());
            this.musicaActive = true;
        }
        // The_Rain's enabled state mirrors the shared MASTER.ISraining flag every frame.
        if ((MASTER.ISraining == true)) {
            this.the_Rain.enabled = true;
        }
        else {
            if ((MASTER.ISraining == false)) {
                this.the_Rain.enabled = false;
            }
        }
    }
    
    public virtual void OnGUI() {
        // Uses the skin from the sibling Player_Inventory and draws at depth 6.
        UnityEngine.GUI.skin = ((Player_Inventory)this.GetComponent(typeof(Player_Inventory))).gskin;
        UnityEngine.GUI.depth = 6;
        // The crosshair is drawn only while the cursor is locked, whereas bordeDiff always covers
        // the full screen.
        if ((UnityEngine.Screen.lockCursor == true)) {
            UnityEngine.GUI.DrawTexture(this.position, this.crosshairTexture[0]);
        }
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), this.bordeDiff);
        // Slot 0 is both drawn and rewritten. It resets to slot 3, then the hit tag overwrites it:
        // Moveable and Projector use slot 4, Object slot 2, Examinables and Puzz_Ex slot 1.
        // Because drawing comes first, the choice shows on the next GUI call, and the array needs
        // at least five entries.
        this.crosshairTexture[0] = this.crosshairTexture[3];
        UnityEngine.Ray ray = this.camera.ViewportPointToRay(new UnityEngine.Vector3(0.5f, 0.5f, 0.5f));
        UnityEngine.RaycastHit hit = new UnityEngine.RaycastHit();
        // For Moveable targets, the Doors open flag and the presence of SwitchOnOff pick one of
        // four labels: Open, Close, Turn On or Turn Off.
        if ((UnityEngine.Physics.Raycast(ray, out hit, 4f) && (hit.collider.gameObject.tag == "Moveable"))) {
            this.crosshairTexture[0] = this.crosshairTexture[4];
            object isOpened = UnityScript.Lang.UnityRuntimeServices.GetProperty(hit.transform.GetComponent("Doors"), "open");
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(isOpened, false)) {
                if ((bool)(hit.transform.GetComponent("SwitchOnOff"))) {
                    UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 75, UnityEngine.Screen.height / 2 + 20, 150, 25), "Turn On", "HUD_text");
                }
                else {
                    UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 75, UnityEngine.Screen.height / 2 + 20, 150, 25), "Open", "HUD_text");
                }
            }
            else {
                if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(isOpened, true)) {
                    if ((bool)(hit.transform.GetComponent("SwitchOnOff"))) {
                        UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 75, UnityEngine.Screen.height / 2 + 20, 150, 25), "Turn Off", "HUD_text");
                    }
                    else {
                        UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 75, UnityEngine.Screen.height / 2 + 20, 150, 25), "Close", "HUD_text");
                    }
                }
            }
        }
        if ((UnityEngine.Physics.Raycast(ray, out hit, 4f) && (hit.collider.gameObject.tag == "Projector"))) {
            this.crosshairTexture[0] = this.crosshairTexture[4];
            // The Projector_on_off activate flag picks Turn Off when active and Turn On otherwise.
            bool isActivate = ((Projector_on_off)(hit.transform.GetComponent(typeof(Projector_on_off)))).activate;
            if ((isActivate == true)) {
                UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 75, UnityEngine.Screen.height / 2 + 20, 150, 25), "Turn Off", "HUD_text");
            }
            else {
                if ((isActivate == false)) {
                    UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 75, UnityEngine.Screen.height / 2 + 20, 150, 25), "Turn On", "HUD_text");
                }
            }
        }
        if ((UnityEngine.Physics.Raycast(ray, out hit, 4f) && (hit.collider.gameObject.tag == "Object"))) {
            this.crosshairTexture[0] = this.crosshairTexture[2];
            // The box height is measured from the name text at the 150-pixel box width, so long
            // names wrap instead of being clipped.
            UnityEngine.GUIStyle objectStyle = "HUD_text";
            float objectHeight = objectStyle.CalcHeight(new UnityEngine.GUIContent(((Objects_1)(hit.collider.gameObject.GetComponent(typeof(Objects_1)))).obName), 150);
            UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 75, UnityEngine.Screen.height / 2 + 20, 150, objectHeight), ((Objects_1)(hit.collider.gameObject.GetComponent(typeof(Objects_1)))).obName, "HUD_text");
        }
        if ((UnityEngine.Physics.Raycast(ray, out hit, 4f) && (hit.collider.gameObject.tag == "Examinables"))) {
            this.crosshairTexture[0] = this.crosshairTexture[1];
            // The label is drawn only when an Examinable component is present; the crosshair
            // changes on the tag alone.
            if ((bool)(hit.collider.gameObject.GetComponent(typeof(Examinable)))) {
                UnityEngine.GUIStyle examinableStyle = "HUD_text";
                float examinableHeight = examinableStyle.CalcHeight(new UnityEngine.GUIContent(((Examinable)(hit.collider.gameObject.GetComponent(typeof(Examinable)))).exName), 150);
                UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 75, UnityEngine.Screen.height / 2 + 20, 150, examinableHeight), ((Examinable)(hit.collider.gameObject.GetComponent(typeof(Examinable)))).exName, "HUD_text");
            }
        }
        if ((UnityEngine.Physics.Raycast(ray, out hit, 4f) && (hit.collider.gameObject.tag == "Puzz_Ex"))) {
            this.crosshairTexture[0] = this.crosshairTexture[1];
            // The same layout as Examinables, reading exName from the puzzle component.
            if ((bool)(hit.collider.gameObject.GetComponent(typeof(puzzle)))) {
                UnityEngine.GUIStyle puzzleStyle = "HUD_text";
                float puzzleHeight = puzzleStyle.CalcHeight(new UnityEngine.GUIContent(((puzzle)(hit.collider.gameObject.GetComponent(typeof(puzzle)))).exName), 150);
                UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 75, UnityEngine.Screen.height / 2 + 20, 150, puzzleHeight), ((puzzle)(hit.collider.gameObject.GetComponent(typeof(puzzle)))).exName, "HUD_text");
            }
        }
        if (UnityEngine.Physics.Raycast(ray, out hit, 4f)) {
            // The label follows sube: true reads "Climb down", false reads "Climb up", matching
            // which way the next click plays the clip.
            if ((((hit.collider.gameObject.name == "basement_stair_col") || (hit.collider.gameObject.name == "basement_stair_col_down")))) {
                if ((this.sube == false)) {
                    UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 75, UnityEngine.Screen.height / 2 + 20, 150, 25), "Climb up", "HUD_text");
                }
                else {
                    if ((this.sube == true)) {
                        UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 75, UnityEngine.Screen.height / 2 + 20, 150, 25), "Climb down", "HUD_text");
                    }
                }
            }
        }
    }
    
    public virtual System.Collections.IEnumerator musica() {
        // Waits the full length of the current clip, then reloads element 0 with looping on, so
        // the first track plays once and then repeats.
        yield return new UnityEngine.WaitForSeconds(this.audio3.clip.length);
        this.audio3.clip = ((UnityEngine.AudioClip)(Boo.Lang.Runtime.RuntimeServices.Coerce(Boo.Lang.Runtime.RuntimeServices.GetSlice(this.GetComponent("TodoMusica"), "musicas", new object[] { 0 }), typeof(UnityEngine.AudioClip))));
        this.audio3.loop = true;
        this.audio3.Play();
    }
}
