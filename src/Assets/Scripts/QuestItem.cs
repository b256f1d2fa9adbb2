/*
 * Completes GameMaster.instance.CurrentQuest when the player picks the item up.
 */
using UnityEngine;

public class QuestItem : InstantBuff {
    public int tooltipId;

    public override void PickupEffect(Transform player)
    {
        GameMaster.instance.CurrentQuest.CompleteQuest();
    }
}
