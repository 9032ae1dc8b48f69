/*
 * Ammo box for the assault weapon. If the player holds the assault whose slot index equals
 * AmmoLevel and ammo is below maxAmmo, touching the box adds ammo at once. Otherwise the box is
 * taken only on an explicit collect click, and goes into a free bag slot. Every path that takes
 * the box ends in hidePickup, which hides it locally and tells other clients. DropWeapon later
 * puts the box back into the world.
 */
using UnityEngine;

public class AssaultAmmopickup : BaseItemPubg
{
	public Collider MyCol;

    [Tooltip("Sound to play when picking up this weapon.")]
    public AudioClip pickupSound;
    
    public override bool ItemPickUp()
    {
        // AmmoLevel ties this box to one assault slot. With currentAssault at slot 2, only boxes
        // whose AmmoLevel is 2 refill it; every other box falls to the click-only branch below.
        if (Globalcontainer.currentAssault != null &&
            Globalcontainer.currentAssault.myIndexInPlayerWeapons == AmmoLevel)
        {
            // Like the gun pickups, this adds a full clip clamped at maxAmmo; for example ammo 28,
            // clip 30, max 30 gives 30.
            if (FPSPlayer.currentMyPlayer.WeaponBehaviorComponent.ammo < FPSPlayer.currentMyPlayer.WeaponBehaviorComponent.maxAmmo)
            {
                FPSPlayer.currentMyPlayer.WeaponBehaviorComponent.ammo = Mathf.Min(FPSPlayer.currentMyPlayer.WeaponBehaviorComponent.ammo + FPSPlayer.currentMyPlayer.WeaponBehaviorComponent.bulletsPerClip, FPSPlayer.currentMyPlayer.WeaponBehaviorComponent.maxAmmo);
                Debug.Log("Pistol added little ammo !");
                hidePickup();
                return true;
                
            }
            else
            {
                // At maxAmmo a touch leaves the box where it is. A click still stores it, and when
                // the bag is full control falls through to the final return false.
                if (UIcontrol.CollectFromClick)
                {
                    wantedlyDroppedThis = false;
                    if (Globalcontainer.GetFreeItemFromBag() != -1)
                    {
                        Globalcontainer.AddItemToBag(Globalcontainer.GetFreeItemFromBag(), this);
                        Debug.Log("Added to bag");
                        hidePickup();
                        return true;
                    }

                }
            }
        }
        else if(UIcontrol.CollectFromClick)
        {

            // The flag is cleared before the box goes to the bag, so a box dropped on purpose is
            // treated as normal once it is collected again.
            wantedlyDroppedThis = false;

            // GetFreeItemFromBag returns -1 when no slot is free. It is called again on the next
            // line to supply the slot index.
            if (Globalcontainer.GetFreeItemFromBag() != -1)
            {
                Globalcontainer.AddItemToBag(Globalcontainer.GetFreeItemFromBag(), this);
                Debug.Log("Added to bag");
                hidePickup();
                return true;
            }
            else
            {
                Debug.Log("Bag is full...");
                return false;
            }


        }

        return false;
    }

    private void hidePickup()
    {

        if (pickupSound)
        {
            // The sound plays at the pickup's position before the object is deactivated.
            PlayAudioAtPos.PlayClipAt(pickupSound, transform.position, 0.75F, 1F, 1F, 1F, 500F);
            
        }
        
        gameObject.SetActive(false);
        // Other clients receive myIndexInGlobal, the index of this item in
        // Globalcontainer.Globalitems, so they can hide the same item.
        FPSPlayer.currentMyPlayer.InputComponent.myView.RPC("ItemPickup_rpc", PhotonTargets.Others, myIndexInGlobal);
    }


    public override void DropWeapon(Vector3 positionToDrop)
    {
        // The collider stays off for one second after the box reappears at positionToDrop, so it
        // cannot be touched again straight away. Invoke finds delayCollider by its name as a
        // string, so renaming that method breaks the re-enable.
        MyCol.enabled = false;

        base.DropWeapon(positionToDrop);
        gameObject.SetActive(true);
        FPSPlayer.currentMyPlayer.InputComponent.myView.RPC("ItemDrop_rpc", PhotonTargets.Others, myIndexInGlobal, positionToDrop);
        Invoke("delayCollider", 1f);
    }

    void delayCollider()
    {
        MyCol.enabled = true;

    }

}
