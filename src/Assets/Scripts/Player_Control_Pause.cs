/*
 * Each frame, turns off mouse look and mutes the footstep source on Player_Control while the
 * inventory is open, a note is shown or the pause script is enabled. It turns both back on when
 * none of these hold. The four references must be assigned in the inspector, since Start resolves
 * each one through GetComponent on the object it already points to.
 */
using System;

[System.Serializable]
public class Player_Control_Pause : UnityEngine.MonoBehaviour
{
    public MouseLook ownScript;
    
    public Player_Inventory player_inv;
    
    public Player_Control sonido;
    
    public Pausa_scr pausa;
    
    public virtual void Start() {
        this.sonido = ((Player_Control)(this.sonido.GetComponent("Player_Control")));
        this.player_inv = ((Player_Inventory)(this.player_inv.GetComponent("Player_Inventory")));
        this.ownScript = ((MouseLook)(this.ownScript.GetComponent("MouseLook")));
        this.pausa = ((Pausa_scr)(this.pausa.GetComponent("Pausa_scr")));
    }
    
    public virtual void Update() {
        // The else branch below is the exact negation of this test, so exactly one of the two runs
        // every frame.
        if ((((this.player_inv.inventoryOff == false) || (this.player_inv.notas == true)) || (this.pausa.enabled == true))) {
            this.ownScript.enabled = false;
            this.sonido.audio1.mute = true;
        }
        else {
            if ((this.player_inv.inventoryOff == true && (this.player_inv.notas == false) && (this.pausa.enabled == false))) {
                this.ownScript.enabled = true;
                this.sonido.audio1.mute = false;
            }
        }
    }
}
