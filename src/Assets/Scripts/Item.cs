/*
 * Base class for world items. Each item has a BoxCollider2D sized to the shared pickup box, shows
 * GameMaster's pickup prompt while the player overlaps it, and enters the inventory through
 * PlayerData.AddItemToInventory. Subclasses override OnTriggerStay2D, PickUp and TooltipString.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
[RequireComponent(typeof(BoxCollider2D))]
public class Item : MonoBehaviour
{
    /// <summary>
    /// These are static, so every item uses the same pickup box; both Awake and InitItem apply it.
    /// </summary>
    public static float pickupColliderWidth = 12f, pickupColliderHeight = 12f;

    public Sprite[] sprites;
    public string itemName;
    protected bool pickedUp;
    protected bool equipped;

    protected Animator anim;
    private void Awake()
    {
        anim = GetComponent<Animator>();
        GetComponent<BoxCollider2D>().size = new Vector2(pickupColliderWidth, pickupColliderHeight);

    }

    public void InitItem()
    {
        GetComponent<BoxCollider2D>().size = new Vector2(pickupColliderWidth, pickupColliderHeight);
        anim = GetComponent<Animator>();
    }

    public bool PickedUp
    {
        get
        {
            return pickedUp;
        }
        set
        {
            pickedUp = value;
        }
    }

    /// <summary>
    /// Setting Equipped plays NotMoving when true or ItemFloatAnimation when false, then mirrors
    /// the value into the Animator's Equipped bool. anim must already have been fetched by Awake or
    /// InitItem.
    /// </summary>
    public bool Equipped
    {
        get
        {
            return equipped;
        }
        set
        {
            equipped = value;
            if (value)
            {
                anim.Play("NotMoving");
            }
            else
            {
                anim.Play("ItemFloatAnimation");
            }
            anim.SetBool("Equipped", value);
        }
    }

    protected virtual void OnTriggerExit2D(Collider2D col)
    {
        // Any collider leaving a ground item hides the pickup text, not only the player's.
        if (!PickedUp)
        {
            GameMaster.instance.HidePickupText();
        }
    }

    protected virtual void OnTriggerStay2D(Collider2D col)
    {
        if(col.tag == "Player" && !pickedUp)
        {
            GameMaster.instance.ShowPickupText("Add tooltip code");
            GameMaster.instance.pickupItem = this;
        }
    }

    public virtual void PickUp()
    {
        PlayerData pd = GameMaster.instance.player.GetComponent<PlayerData>();
        if (pd.AddItemToInventory(gameObject))
        {
            pickedUp = true;
            GameMaster.instance.HidePickupText();
        }
        else
        {
            pickedUp = false;
            GameMaster.instance.ShowPickupText("No room in inventory!");
        }
    }

    public virtual string TooltipString()
    {
        return "implement tooltip code";
    }
}
