/*
 * Ammo box for the pistol. If the player holds the pistol whose slot index equals AmmoLevel and
 * ammo is below maxAmmo, touching the box refills it at once. In every other case only an explicit
 * collect click takes the box, into a free bag slot. Each path that takes the box ends in
 * hidePickup, which hides it locally and tells other clients. DropWeapon returns it to the world.
 */
using UnityEngine;

public class PistolAmmopickup : BaseItemPubg
{
	public Collider MyCol;

    [Tooltip("Sound to play when picking up this weapon.")]
    public AudioClip pickupSound;
    
    public override bool ItemPickUp()
    {
        // Matching on AmmoLevel means a box only refills the pistol in that slot. With
        // currentPistol at slot 1, a box whose AmmoLevel is 0 goes to the click-only branch.
        if (Globalcontainer.currentPistol != null &&
            Globalcontainer.currentPistol.myIndexInPlayerWeapons == AmmoLevel)
        {
            // A full clip is added, clamped at maxAmmo; for example 10 + 12 with max 12 gives 12.
            if (FPSPlayer.currentMyPlayer.WeaponBehaviorComponent.ammo < FPSPlayer.currentMyPlayer.WeaponBehaviorComponent.maxAmmo)
            {
                FPSPlayer.currentMyPlayer.WeaponBehaviorComponent.ammo = Mathf.Min(FPSPlayer.currentMyPlayer.WeaponBehaviorComponent.ammo + FPSPlayer.currentMyPlayer.WeaponBehaviorComponent.bulletsPerClip, FPSPlayer.currentMyPlayer.WeaponBehaviorComponent.maxAmmo);
                Debug.Log("Pistol added little ammo !");
                hidePickup();
                return true;
                
            }
            else
            {
                // With ammo full, a touch does nothing. A click stores the box, and a full bag
                // falls through to the final return false.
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

            // The on-purpose-drop flag is cleared as soon as the player clicks, before the bag
            // check.
            wantedlyDroppedThis = false;

            // -1 from GetFreeItemFromBag means every slot is taken. The second call supplies the
            // index that AddItemToBag fills.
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
            PlayAudioAtPos.PlayClipAt(pickupSound, transform.position, 0.75F, 1F, 1F, 1F, 500F);
            
        }
        
        gameObject.SetActive(false);
        // Other clients hide the same item, looked up by its Globalitems index.
        FPSPlayer.currentMyPlayer.InputComponent.myView.RPC("ItemPickup_rpc", PhotonTargets.Others, myIndexInGlobal);
    }


    public override void DropWeapon(Vector3 positionToDrop)
    {
        // The collider stays off for a second after the box reappears, so it cannot be touched
        // again straight away. Invoke restores it through the method name delayCollider.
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
