/*
 * Each frame shows the head and body sprites for the current facing, then moves, mirrors and
 * re-sorts the hands, held items and legs so the pose suits that direction. setPlayerFaceDirection
 * only stores the direction, and Update applies it on the next frame. The head and body setters
 * swap the active sprite sets, and null restores the defaults. ChangeSpriteColor tints the body
 * parts, and damageTakenFlicker uses it to flash them red for 0.1 seconds.
 */
using UnityEngine;
using System.Collections;

public class PlayerGraphicsManager : MonoBehaviour {
	//change sprites according to direction player is facing
	public Sprite[] defaultHeadSet;
	public Sprite[] defaultBodySet;
	public Sprite defaultLeftLegSprite;
	public Sprite defaultRightLegSprite;
	public Sprite defaultHandSprite;
	public  Transform handRight;
	public  Transform handLeft;
	/// <summary>
	/// Active sprite sets read by Update; Awake sets them to the defaults so Update never starts
	/// with an empty reference.
	/// </summary>
	Sprite[] headSpriteSet;
	Sprite[] bodySpriteSet;
	/// <summary>
	/// Holds a SpriteDirection cast to int, so it starts at 0, which is DOWN.
	/// </summary>
	int currentSpriteIndex;
	public SpriteRenderer headSpriteRenderer;
	public SpriteRenderer bodySpriteRenderer;
	public SpriteRenderer weaponSpriteRenderer;
	public SpriteRenderer offhandSpriteRenderer;
	public SpriteRenderer rightHandSpriteRenderer;
	public SpriteRenderer leftHandSpriteRenderer;
	public SpriteRenderer leftLegSpriteRenderer;
	public SpriteRenderer rightLegSpriteRenderer;
	[HideInInspector]
	public SpriteDirection Facing;
	/// <summary>
	/// The integer values index the sprite arrays, so reordering the members changes which sprite
	/// is shown.
	/// </summary>
	public enum SpriteDirection{DOWN, LEFT, RIGHT, UP};
	static float defaultHandsXOffset = 4.5f;

	void Awake()
	{
		headSpriteSet = defaultHeadSet;
		bodySpriteSet = defaultBodySet;
	}

	// Use this for initialization
	void Start () {}

	// Update is called once per frame
	void Update () 
	{
		// The sprite sets must hold at least four entries, or the index for UP (3) is out of
		// range.
		headSpriteRenderer.sprite = headSpriteSet[currentSpriteIndex];
		bodySpriteRenderer.sprite = bodySpriteSet[currentSpriteIndex];
		// Facing up, both hands are mirrored and placed at x -4.5 and 4.5, and held items and
		// hands get negative sorting orders so the body draws over them.
		if (currentSpriteIndex == (int)SpriteDirection.UP)
		{
			handLeft.localPosition = new Vector3(defaultHandsXOffset * -1, 0, 0);
			handRight.localPosition = new Vector3(defaultHandsXOffset, 0, 0);
			handLeft.localScale = new Vector3(-1, 1, 1);
			handRight.localScale = new Vector3(-1, 1, 1);
			if (weaponSpriteRenderer != null)
				weaponSpriteRenderer.sortingOrder = -3;
			if (offhandSpriteRenderer != null)
				offhandSpriteRenderer.sortingOrder = -3;
			rightHandSpriteRenderer.sortingOrder = -2;
			leftHandSpriteRenderer.sortingOrder = -2;
			leftLegSpriteRenderer.transform.localScale = new Vector3(1, 1, 1);
			rightLegSpriteRenderer.transform.localScale = new Vector3(1, 1, 1);
			Facing = SpriteDirection.UP;
		}
		
		// Facing down, the hands swap sides compared with UP (right at -4.5, left at 4.5) and get
		// positive sorting orders so they draw in front.
		if (currentSpriteIndex == (int)SpriteDirection.DOWN)
		{
			handRight.localPosition = new Vector3(defaultHandsXOffset * -1, 0, 0);
			handLeft.localPosition = new Vector3(defaultHandsXOffset , 0, 0);
			handLeft.localScale = new Vector3(1, 1, 1);
			handRight.localScale = new Vector3(1, 1, 1);
			if (weaponSpriteRenderer != null)
				weaponSpriteRenderer.sortingOrder = 3;
			if (offhandSpriteRenderer != null)
				offhandSpriteRenderer.sortingOrder = 3;
			rightHandSpriteRenderer.sortingOrder = 2;
			leftHandSpriteRenderer.sortingOrder = 2;
			leftLegSpriteRenderer.transform.localScale = new Vector3(1, 1, 1);
			rightLegSpriteRenderer.transform.localScale = new Vector3(1, 1, 1);
			Facing = SpriteDirection.DOWN;
		}
		
		// In profile the hands move to half the offset (left at 2.25, right at -2.25), the offhand
		// draws in front and the weapon behind, and the left leg is mirrored.
		if (currentSpriteIndex == (int)SpriteDirection.LEFT)
		{
			handLeft.localPosition = new Vector3(defaultHandsXOffset * 0.5f, 0, 0);
			handRight.localPosition = new Vector3(defaultHandsXOffset * -0.5f, 0, 0);
			handLeft.localScale = new Vector3(-1, 1, 1);
			handRight.localScale = new Vector3(-1, 1, 1);
			if (weaponSpriteRenderer != null)
				weaponSpriteRenderer.sortingOrder = -3;
			if (offhandSpriteRenderer != null)
				offhandSpriteRenderer.sortingOrder = 3;
			rightHandSpriteRenderer.sortingOrder = -2;
			leftHandSpriteRenderer.sortingOrder = 2;
			leftLegSpriteRenderer.transform.localScale = new Vector3(-1, 1, 1);
			rightLegSpriteRenderer.transform.localScale = new Vector3(1, 1, 1);
			Facing = SpriteDirection.LEFT;
		}
		
		// Mirror of LEFT: the weapon draws in front, the offhand behind, and the right leg is
		// mirrored.
		if (currentSpriteIndex == (int)SpriteDirection.RIGHT)
		{
			handLeft.localPosition = new Vector3(defaultHandsXOffset * -0.5f, 0, 0);
			handRight.localPosition = new Vector3(defaultHandsXOffset * 0.5f, 0, 0);
			handLeft.localScale = new Vector3(1, 1, 1);
			handRight.localScale = new Vector3(1, 1, 1);
			if (weaponSpriteRenderer != null)
				weaponSpriteRenderer.sortingOrder = 3;
			if (offhandSpriteRenderer != null)
				offhandSpriteRenderer.sortingOrder = -3;
			rightHandSpriteRenderer.sortingOrder = 2;
			leftHandSpriteRenderer.sortingOrder = -2;
			leftLegSpriteRenderer.transform.localScale = new Vector3(1, 1, 1);
			rightLegSpriteRenderer.transform.localScale = new Vector3(-1, 1, 1);
			Facing = SpriteDirection.RIGHT;
		}
	}
	
	/// <summary>
	/// Passing null returns the head to the default set; setBodySprites below follows the same
	/// rule.
	/// </summary>
	public void setHeadSprites(Sprite[] sprites)  
	{  
		if(sprites == null) {
			headSpriteSet = defaultHeadSet;
		}  
		else {
			headSpriteSet = sprites;
		}
	}
	
	public void setBodySprites(Sprite[] sprites)  
	{  
		if(sprites == null) {
			bodySpriteSet = defaultBodySet;
		}  
		else {
			bodySpriteSet = sprites;
		}
	}
	
	public Sprite[] getBodySprites()
	{
		return bodySpriteSet;
	}
	
	public Sprite[] getHeadSprites()
	{
		return headSpriteSet;
	}
	
	/// <summary>
	/// Only records the direction; Update applies the sprites and pose.
	/// </summary>
	public void setPlayerFaceDirection(SpriteDirection index)  
	{  
		currentSpriteIndex = (int) index;
	}
	
	/// <summary>
	/// Weapon and offhand renderers are not tinted.
	/// </summary>
	public void ChangeSpriteColor(Color color)
	{
		headSpriteRenderer.color = color;
		bodySpriteRenderer.color = color;
		rightHandSpriteRenderer.color = color;
		leftHandSpriteRenderer.color = color;
		leftLegSpriteRenderer.color = color;
		rightLegSpriteRenderer.color = color;
	}
	
	/// <summary>
	/// Must be run with StartCoroutine; it always ends with a white tint, whatever the tint was
	/// before.
	/// </summary>
	public IEnumerator damageTakenFlicker()
	{
		ChangeSpriteColor(Color.red);
		yield return new WaitForSeconds(0.1f);
		ChangeSpriteColor(Color.white);
	}
}
