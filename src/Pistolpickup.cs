/*
 * Pistol on the ground, judged against the pistol the player already holds in
 * Globalcontainer.currentPistol. With none held, a touch takes it unless it was dropped on
 * purpose; then it needs a click. With one held, the slot index decides: the same slot refills
 * ammo, a higher slot replaces automatically, and a lower slot replaces only on a click. Each path
 * that takes the pistol hides it and refreshes the gun UI. DropWeapon returns it to the world and
 * removes it from the player's bag.
 */
using UnityEngine;

public class Pistolpickup : BaseItemPubg
{
	public Collider MyCol;

    [Tooltip("Sound to play when picking up this weapon.")]
    public AudioClip pickupSound;

    public override bool ItemPickUp()
    {
        if (Globalcontainer.currentPistol == null)
        {
            // A pistol the player dropped on purpose is not taken back on a plain touch.
            if (!wantedlyDroppedThis)
            {
               
                Globalcontainer.AddPistolToMe(this);
                Debug.Log("Pistol added to bag ");
                hidePickup();
                return true;
            }
            else
            {
                if (UIcontrol.CollectFromClick)
                {
                    Globalcontainer.AddPistolToMe(this);
                    Debug.Log("Pistol added to bag ");
                    hidePickup();
                    return true;
                }
            }
        }
        else
        {
            // An equal slot means the same pistol, so only a clip is added, capped at maxAmmo. For
            // example, ammo 8 with clip 12 and max 24 gives 20, while ammo 15 gives 24.
            if (Globalcontainer.currentPistol.myIndexInPlayerWeapons == myIndexInPlayerWeapons)
            {
                if (FPSPlayer.currentMyPlayer.WeaponBehaviorComponent.ammo < FPSPlayer.currentMyPlayer.WeaponBehaviorComponent.maxAmmo)
                {
                    if(FPSPlayer.currentMyPlayer.  WeaponBehaviorComponent.ammo + 
                        FPSPlayer.currentMyPlayer.WeaponBehaviorComponent.bulletsPerClip > 
                        FPSPlayer.currentMyPlayer.WeaponBehaviorComponent.maxAmmo)
                    {
                        FPSPlayer.currentMyPlayer.WeaponBehaviorComponent.ammo = FPSPlayer.currentMyPlayer.WeaponBehaviorComponent.maxAmmo;
                    }
                    else
                    {
                        FPSPlayer.currentMyPlayer.WeaponBehaviorComponent.ammo += FPSPlayer.currentMyPlayer.WeaponBehaviorComponent.bulletsPerClip;
                    }
                    hidePickup();
                    return true;
                    
                }
                
                // A same-slot pistol with full ammo stays on the ground, whether or not the player
                // clicked.
                return false;
            }
            else if (Globalcontainer.currentPistol.myIndexInPlayerWeapons < myIndexInPlayerWeapons)
            {
                // The condition is true on any click, or on a touch when the pistol was not
                // dropped on purpose. A higher slot index counts as the better pistol.
                if ((!UIcontrol.CollectFromClick && !wantedlyDroppedThis) || UIcontrol.CollectFromClick)
                {
                    wantedlyDroppedThis = false;
                    Globalcontainer.AddPistolToMe(this);
                    hidePickup();
                    return true;
                }
                
            }
            else if (Globalcontainer.currentPistol.myIndexInPlayerWeapons > myIndexInPlayerWeapons)
            {

                if (UIcontrol.CollectFromClick)
                {
                    // Taking a lower-slot pistol by choice flags the current one. Under the rules
                    // above, it then needs a click before it is taken again.
                    Globalcontainer.currentPistol.wantedlyDroppedThis = true;
                    Globalcontainer.AddPistolToMe(this);
                    hidePickup();
                    return true;
                }
            }


        }
        return false;
    }


    private void hidePickup()
    {

        if (pickupSound)
        {
            PlayAudioAtPos.PlayClipAt(pickupSound, transform.position, 0.75F, 1F, 1F, 1F, 500F);
            
        }
        
        gameObject.SetActive(false);
        FPSPlayer.currentMyPlayer.InputComponent.myView.RPC("ItemPickup_rpc", PhotonTargets.Others,myIndexInGlobal );
        // The gun UI is refreshed only for the locally owned view, and only when UIcontrol.Obj
        // exists.
        if (FPSPlayer.currentMyPlayer.InputComponent.myView.isMine)
        {
            if (UIcontrol.Obj)
                UIcontrol.Obj.CheckAllGunsStatus();
        }
    }


    public override void DropWeapon(Vector3 positionToDrop)
    {
        // Disabling the collider first means the pistol cannot be touched again until
        // delayCollider runs one second later.
        MyCol.enabled = false;

        base.DropWeapon(positionToDrop);
        gameObject.SetActive(true);
        FPSPlayer.currentMyPlayer.InputComponent.myView.RPC("ItemDrop_rpc", PhotonTargets.Others, myIndexInGlobal,positionToDrop);
        if (FPSPlayer.currentMyPlayer.InputComponent.myView.isMine)
        {
            // Clears each of the first three bag slots that holds this pistol. The myType check
            // restricts the clearing to pistol-type items.
            if(Globalcontainer.mee.Playerbag.Contains(this)){
              
                for(int i=0;i<3;i++){

                    if( Globalcontainer.mee.Playerbag[i] == this && myType == CollectableItemType.Pistol ){
                        Globalcontainer.mee.Playerbag[i] = null;
                    }
                }
            }
        }

        // Invoke looks up delayCollider by its name, so renaming that method stops the collider
        // from coming back.
        Invoke("delayCollider", 1f);
        Debug.Log("Exists in ths....");
    }

    void delayCollider()
    {
        MyCol.enabled = true;

    }
}
