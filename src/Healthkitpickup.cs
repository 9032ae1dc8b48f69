/*
 * Health kit on the ground, taken only on an explicit collect click into a free bag slot. A full
 * bag or a plain touch leaves it in place and returns false. Picking it up hides it and tells
 * other clients. DropWeapon puts it back at a given point with its collider off for a moment.
 */
using UnityEngine;

public class Healthkitpickup : BaseItemPubg
{
	public Collider MyCol;

    [Tooltip("Sound to play when picking up this weapon.")]
    public AudioClip pickupSound;

    public override bool ItemPickUp()
    {
        if (UIcontrol.CollectFromClick)
        {
            // The on-purpose-drop flag is cleared whenever a click occurs, even if the bag then
            // turns out to be full.
            wantedlyDroppedThis = false;
            if (Globalcontainer.GetFreeItemFromBag() != -1)
            {
                Globalcontainer.AddItemToBag(Globalcontainer.GetFreeItemFromBag(), this);
                Debug.Log("Added to bag");
                hidePickup();
                return true;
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
    }

    public override void DropWeapon(Vector3 positionToDrop)
    {
        // The collider stays off for one second after the kit reappears. delayCollider turns it
        // back on, called by name through Invoke.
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
