/*
 * Applies timed poison and slow debuffs to the player, each announced with localized floating text
 * and run as a coroutine. Static flags allow one poison and one slow at a time. A repeated request
 * while one is active only shows the text.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class EnemyBuffsManager : MonoBehaviour
{
	/// <summary>
	/// Static, so shared by every manager instance.
	/// </summary>
	public static bool playerSlowed;

	public static bool playerPoisoned;


	public Text textPrefab;

	public GameObject slowEffectObject;


	public void PoisonPlayer(float tickDamage, float duration)
	{
		Utils.FloatText(GameMaster.instance.tooltipData.poisoned[(int)GameMaster.instance.settings.tooltipLang], new Color(0f,0.4f,0f, 1f));
		StartCoroutine(PoisonPlayerRoutine(tickDamage, duration));
	}

	public void SlowPlayer(float slow, float duration)
	{
		Utils.FloatText(GameMaster.instance.tooltipData.slowed[(int)GameMaster.instance.settings.tooltipLang], new Color(0.4f,0f,0.4f, 1f));
		StartCoroutine(SlowPlayerRoutine(slow, duration));
	}

	IEnumerator PoisonPlayerRoutine(float tickDamage, float duration)
	{
		if (!playerPoisoned)
		{
			playerPoisoned = true;

            PlayerData player = GameMaster.instance.player.GetComponent<PlayerData>();
			PlayerGraphicsManager pgm = player.pgm;

			player.HpBar.color = Color.green;
			pgm.ChangeSpriteColor(Color.green);

			// The first tick lands immediately, then one per second; whole-second counting means
			// duration 3.5 gives 4 ticks.
			for (int i = 0; i < duration; i++)
			{
				player.TakeSpecialDamage(tickDamage);
				yield return new WaitForSeconds(1f);
				pgm.ChangeSpriteColor(Color.green);
			}



			pgm.ChangeSpriteColor(Color.white);

			player.HpBar.color = Color.white;
			playerPoisoned = false;
		}

	}

	IEnumerator SlowPlayerRoutine(float slow, float duration)
	{
        if(playerSlowed)
        {
            yield return null;
        }
        else
        {
            PlayerData player = GameMaster.instance.player.GetComponent<PlayerData>();
            // The same amount is added back after duration, so the slow undoes itself.
            player.speedBuff -= slow;
            playerSlowed = true;
            GameObject slowIntance = (GameObject)Instantiate(slowEffectObject, player.transform.position, Quaternion.identity);
            // Parented so the effect follows the player; it is destroyed when the slow ends.
            slowIntance.transform.parent = player.transform;
            yield return new WaitForSeconds(duration);
            playerSlowed = false;
            Destroy(slowIntance);
            player.speedBuff += slow;
        }
	}
}
