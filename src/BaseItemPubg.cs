/*
 * Base behaviour for every collectable item. It holds the item's type, its index in
 * Globalcontainer.Globalitems, and the gun fields that the pickup subclasses compare. It checks
 * both indices at startup. Subclasses override ItemPickUp and DropWeapon.
 */
using UnityEngine;

public class BaseItemPubg : MonoBehaviour
{

    public CollectableItemType myType;

    [HideInInspector]
    public int myIndexInGlobal;

    public Sprite PickupImageIcon;

    public bool wantedlyDroppedThis = false;
    
        ////Gun variables
        public string Gunname = string.Empty;
        public int AmmoLevel;


        public GameObject Meshobj;

        /// <summary>
        /// -1 means not set. Start reports it for pistols, assaults and snipers, and the gun
        /// pickups compare this value to rank weapons.
        /// </summary>
        public int myIndexInPlayerWeapons = -1;
       
    void Start()
    {
        if (myType == CollectableItemType.Pistol || myType == CollectableItemType.Assault || myType == CollectableItemType.Sniper)
        {
            if (myIndexInPlayerWeapons == -1)
            {
                Debug.LogError("forgot setting myIndexInPlayerWeapons..??" );
            }
        }
        Invoke("checkWithDelay",3f);
    }

    /// <summary>
    /// Runs three seconds after Start and logs when Globalitems at myIndexInGlobal is not this
    /// item. The pickup and drop RPCs send that index to other clients.
    /// </summary>
    void checkWithDelay()
    {
        if (myIndexInGlobal >= Globalcontainer.Globalitems.Count)
        {
            Debug.LogError(name +"Error myIndexInGlobal wrong=" + myIndexInGlobal );
        }
        if (Globalcontainer.Globalitems[myIndexInGlobal] != this)
        {
            Debug.LogError("Not this==?" + Globalcontainer.Globalitems[myIndexInGlobal] + " , " + this + " =" + myIndexInGlobal);
        }
    }
    public virtual bool ItemPickUp()
    {
        Debug.Log("Item pickup...");
        return false;
     }


    /// <summary>
    /// Only moves the item. Subclasses add the collider delay, reactivation and network messages.
    /// </summary>
    public virtual void DropWeapon(Vector3 _position)
    {
        transform.position = _position;
    }
}
