/*
 * Assault weapon on the ground, judged against the assault the player already holds in
 * Globalcontainer.currentAssault. With none held, a touch takes it, unless the player dropped it
 * on purpose; then it needs a click. With one held, a gun in the same slot only refills ammo, a
 * higher slot replaces the current gun, and a lower slot replaces it only on a click. Each path
 * that takes the gun hides it and refreshes the gun UI. DropWeapon reverses this and removes the
 * gun from the player's bag.
 */
using UnityEngine;

public class Assaultgunpickup : BaseItemPubg
{
	public Collider MyCol;

    [Tooltip("Sound to play when picking up this weapon.")]
    public AudioClip pickupSound;

    public override bool ItemPickUp()
    {
        if (Globalcontainer.currentAssault == null)
        {
            // wantedlyDroppedThis stops a gun the player threw away from being taken again just by
            // walking over it.
            if (!wantedlyDroppedThis)
            {
                Globalcontainer.AddAssaultToMe(this);
                hidePickup();
                return true;
            }
            else
            {
                if (UIcontrol.CollectFromClick)
                {
                    Globalcontainer.AddAssaultToMe(this);
                    hidePickup();
                    return true;
                }
            }
        }
        else
        {

            // Slot indices rank the guns, and equal slots mean the same weapon, so the pickup only
            // adds a clip. For example, ammo 25 with clip 30 and max 60 gives 55, while ammo 50 is
            // capped at 60.
            if (Globalcontainer.currentAssault.myIndexInPlayerWeapons == myIndexInPlayerWeapons)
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

                // A same-slot gun with ammo already full stays on the ground, whether or not the
                // player clicked.
                return false;
            }
            else if (Globalcontainer.currentAssault.myIndexInPlayerWeapons < myIndexInPlayerWeapons)
            {
                // The test comes down to "a click, or a gun not dropped on purpose". A higher slot
                // counts as an upgrade and also clears the flag.
                if ((!UIcontrol.CollectFromClick && !wantedlyDroppedThis) || UIcontrol.CollectFromClick)
                {
                    wantedlyDroppedThis = false;
                    Globalcontainer.AddAssaultToMe(this);
                    hidePickup();
                    return true;
                }

            }
            else if (Globalcontainer.currentAssault.myIndexInPlayerWeapons > myIndexInPlayerWeapons)
            {

                if (UIcontrol.CollectFromClick)
                {
                    // Swapping down to a lower slot flags the gun being replaced. Under the rules
                    // above, that gun then needs a click before it is taken again.
                    Globalcontainer.currentAssault.wantedlyDroppedThis = true;
                    Globalcontainer.AddAssaultToMe(this);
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
        // Only the locally owned view refreshes the gun UI, and only when a UIcontrol instance
        // exists.
        if (FPSPlayer.currentMyPlayer.InputComponent.myView.isMine)
        {
            if(UIcontrol.Obj)
            UIcontrol.Obj.CheckAllGunsStatus();
        }
    }


    public override void DropWeapon(Vector3 positionToDrop)
    {
        MyCol.enabled = false;

        base.DropWeapon(positionToDrop);
        gameObject.SetActive(true);
        FPSPlayer.currentMyPlayer.InputComponent.myView.RPC("ItemDrop_rpc", PhotonTargets.Others, myIndexInGlobal,positionToDrop);
        if (FPSPlayer.currentMyPlayer.InputComponent.myView.isMine)
        {
            // Walks the first three bag slots and clears each one that holds this gun. The myType
            // check limits the clearing to assault-type items.
            if(Globalcontainer.mee.Playerbag.Contains(this)){
              
                for(int i=0;i<3;i++){

                    if( Globalcontainer.mee.Playerbag[i] == this && myType == CollectableItemType.Assault ){
                        Globalcontainer.mee.Playerbag[i] = null;
                    }
                }
            }
        }

        // The collider comes back one second later. Invoke calls delayCollider by name, so that
        // method must keep its name.
        Invoke("delayCollider", 1f);
    }

    void delayCollider()
    {
        MyCol.enabled = true;

    }
}
