/*
 * Sniper on the ground, judged against the sniper the player already holds in
 * Globalcontainer.currentSniper. With none held, a touch takes it unless the player dropped it on
 * purpose; then a click is needed. With one held, the same slot only refills ammo, a higher slot
 * replaces the current sniper, and a lower slot replaces it only on a click. Each path that takes
 * the sniper hides it and refreshes the gun UI. DropWeapon returns it to the world and removes it
 * from the player's bag.
 */
using UnityEngine;

public class Snipergunpickup : BaseItemPubg
{
	public Collider MyCol;

    [Tooltip("Sound to play when picking up this weapon.")]
    public AudioClip pickupSound;

    public override bool ItemPickUp()
    {
        if (Globalcontainer.currentSniper == null)
        {
            // A sniper dropped on purpose is skipped on a plain touch so it is not taken straight
            // back.
            if (!wantedlyDroppedThis)
            {
                Globalcontainer.AddSniperToMe(this);
                hidePickup();
                return true;
            }
            else
            {
                if (UIcontrol.CollectFromClick)
                {
                  
                    Globalcontainer.AddSniperToMe(this);
                    hidePickup();

                    return true;
                }
            }
        }
        else
        {

            // Equal slot indices mean the same sniper, so a clip is added, capped at maxAmmo. For
            // example, ammo 3 with clip 5 and max 20 gives 8, while ammo 18 gives 20.
            if (Globalcontainer.currentSniper.myIndexInPlayerWeapons == myIndexInPlayerWeapons)
            {
                if (FPSPlayer.currentMyPlayer.WeaponBehaviorComponent.ammo < FPSPlayer.currentMyPlayer.WeaponBehaviorComponent.maxAmmo)
                {
                    if (FPSPlayer.currentMyPlayer.WeaponBehaviorComponent.ammo + FPSPlayer.currentMyPlayer.WeaponBehaviorComponent.bulletsPerClip >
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

                // A same-slot sniper with full ammo stays on the ground, click or not.
                return false;
            }
            else if (Globalcontainer.currentSniper.myIndexInPlayerWeapons < myIndexInPlayerWeapons)
            {
                // True on any click, or on a touch when this sniper was not dropped on purpose. A
                // higher slot index is treated as the better weapon.
                if ((!UIcontrol.CollectFromClick && !wantedlyDroppedThis) || UIcontrol.CollectFromClick)
                {
                    wantedlyDroppedThis = false;
                    Globalcontainer.AddSniperToMe(this);
                    hidePickup();

                    return true;
                }

            }
            else if (Globalcontainer.currentSniper.myIndexInPlayerWeapons > myIndexInPlayerWeapons)
            {

                if (UIcontrol.CollectFromClick)
                {
                    // Swapping down to a lower-slot sniper flags the current one. By the checks
                    // above, it then needs a click before it is taken again.
                    Globalcontainer.currentSniper.wantedlyDroppedThis = true;
                    Globalcontainer.AddSniperToMe(this);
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
        FPSPlayer.currentMyPlayer.InputComponent.myView.RPC("ItemPickup_rpc", PhotonTargets.Others, myIndexInGlobal);
       
        // Only the locally owned view refreshes the gun UI, and only if a UIcontrol instance
        // exists.
        if (FPSPlayer.currentMyPlayer.InputComponent.myView.isMine)
        {
            if (UIcontrol.Obj)
                UIcontrol.Obj.CheckAllGunsStatus();
        }
    }


    public override void DropWeapon(Vector3 positionToDrop)
    {
        // Disabling the collider before the move and reactivation keeps the sniper from being
        // touched again during the first second.
        MyCol.enabled = false;

        base.DropWeapon(positionToDrop);
        gameObject.SetActive(true);
        FPSPlayer.currentMyPlayer.InputComponent.myView.RPC("ItemDrop_rpc", PhotonTargets.Others, myIndexInGlobal, positionToDrop);
        if (FPSPlayer.currentMyPlayer.InputComponent.myView.isMine)
        {
            // Clears each of the first three bag slots that holds this sniper. The myType check
            // limits the clearing to sniper-type items.
            if (Globalcontainer.mee.Playerbag.Contains(this))
            {
              
                for(int i=0;i<3;i++){

                    if( Globalcontainer.mee.Playerbag[i] == this && myType == CollectableItemType.Sniper ){
                        Globalcontainer.mee.Playerbag[i] = null;
                    }
                }
            }
        }
        // delayCollider is found by name, so the method must keep that name for the collider to
        // come back.
        Invoke("delayCollider", 1f);
    }

    void delayCollider()
    {
        MyCol.enabled = true;

    }
}
