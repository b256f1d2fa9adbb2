/*
 * Deactivates the assigned parent object whenever Back is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreditsBackButton : MonoBehaviour 
{
	/// <summary>
	/// Must be assigned before Back runs, or Back throws.
	/// </summary>
	public GameObject parent;
		
	public void Back()
	{
		parent.SetActive(false);
	}
}
