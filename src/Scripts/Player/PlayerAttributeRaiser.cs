/*
 * Spends the player's attribute points on one of five stats chosen by an index from 0 to 4, and
 * refreshes the stats text after each change. When the last point is spent, the selection resets
 * and inventory slot (0,2) is selected, so navigation returns to the item grid.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerAttributeRaiser : MonoBehaviour {

	public Image[] raiseAttrImages;
	public Image[] raiseAttrImagesBkgs;
	public int currentlySelectedAttr;

	PlayerData pd;

	void Start(){
		pd = GameMaster.instance.pd;
	}

	public void RaiseAttribute(){
		// Index 0 maps to strength, 1 to agility, 2 to intelligence, 3 to constitution and 4 to
		// spirit. Any other index spends no point.
		if (currentlySelectedAttr == 0) {
			pd.attributePoints--;
			pd.strength++;
		} else if (currentlySelectedAttr == 1) {
			pd.attributePoints--;
			pd.agility++;
		} else if (currentlySelectedAttr == 2) {
			pd.attributePoints--;
			pd.intelligence++;
		} else if (currentlySelectedAttr == 3) {
			pd.attributePoints--;
			pd.constitution++;
		} else if (currentlySelectedAttr == 4) {
			pd.attributePoints--;
			pd.spirit++;
		} 
		GameMaster.instance.UpdatePlayerStatsText ();

		if(pd.attributePoints == 0) {
			HideButtons ();
			GameMaster.instance.SelectInventorySlot (0, 2);
		} 
	}

	public void ShowButtons(){
	}

	public void HideButtons(){
		currentlySelectedAttr = 0;
	}

	public void SelectAttribute(int index){
		currentlySelectedAttr = index;
	}

	public void SelectNextAttribute(){
		if (currentlySelectedAttr < 4) {
			currentlySelectedAttr++;
		} 
		GameMaster.instance.UpdatePlayerStatsText ();
	}

	public void SelectPreviousAttribute(){
		if (currentlySelectedAttr > 0) {
			currentlySelectedAttr--;
		} 
		GameMaster.instance.UpdatePlayerStatsText ();
	}
}
