/*
 * Spawns arcane missile prefabs around the player when the spell is cast. The missile count grows
 * with the player's intelligence, is capped at four, and the missiles are laid out in mirrored
 * pairs.
 */
using UnityEngine;

public class ArcaneMissle : Spell
{
    public static ArcaneMissle instance;

    public GameObject ArcaneMisslePrefab;
    public int missleCountIncreaseRate;
    public ArcaneMissle()
    {
      
    }

    private void Start()
    {
        // The first instance to start becomes the static instance, and later ones leave it
        // unchanged.
        if (instance == null)
        {
            instance = this;
        }
    }

    public int missleCount
    {
        get { return 1+Mathf.RoundToInt(GameMaster.instance.pd.IntelligenceWithBonuses/ missleCountIncreaseRate); }
    }
    protected override void ActualCast()
    {


        Transform player = GameMaster.instance.player.transform;

        int misslesFired = missleCount;
        int side = 1;
        int offsetY = 0;
        int offsetX = 0;
        int gap = 3;
        if (misslesFired > 4)
        {
            misslesFired = 4;
        }
        int offsetSoma = misslesFired*gap;
        // With four missiles, offsetSoma is 12, so the x offsets are +12 and -12 at the player's
        // height, then -9 and +9 ten units higher.
        for (int i = 1; i <= misslesFired; i++)
        {
            float posX = player.position.x + (side*(offsetSoma-offsetX));
            float posY = player.position.y + offsetY;

            Vector3 missilePos = new Vector3(posX, posY, player.position.z);
            Instantiate(ArcaneMisslePrefab, missilePos, Quaternion.identity);
            // Odd iterations flip the side to mirror the pair, while even iterations move the next
            // pair up 10 and inward 3.
            if (i %2 > 0)
            {
                side *= -1;
            } else
            {
                offsetY += 10;
                offsetX += 3;
            }
        }

    }

}
