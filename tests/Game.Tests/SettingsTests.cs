using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SettingsTests : Play
{
    [Fact]
    public void TheConfigIsSavedAtQuitAndAppliedAtTheNextStart()
    {
        // Set only in memory here. Nothing is written until the game quits.
        Master.settings.musicVolume = 0.25f;
        Master.settings.soundEffectsVolume = 0.5f;
        Master.settings.tooltipLang = Settings.TooltipLanguage.PL;

        // Start quits this game, which writes the config, then starts a new one that has to read
        // it back.
        Start(1);
        Assert.True(File.Exists(Path.Combine(DataDirectory, "config")));
        Assert.Equal((0.25f, 0.5f), (Master.settings.musicVolume, Master.settings.soundEffectsVolume));
        Assert.Equal(0.25f, Master.MusicManager.MusicAudioSource.volume);
        Assert.Equal(Settings.TooltipLanguage.PL, Master.tooltipData.currentLanguage);
        // A Polish room name shows the language reached level generation, not only the tooltips.
        Assert.StartsWith("Podziemia ", Player.CurrentRoom.holder.name);
    }

    [Fact]
    public void ItemTooltipsAreInTheLanguageOfTheSettings()
    {
        Master.settings.tooltipLang = Settings.TooltipLanguage.DE;
        // Walking up from the start for 10 steps reaches an item, whose pickup text shows once the
        // player has stopped.
        Game.Axis("Vertical", 1);
        Game.Step(10);
        Game.Axis("Vertical", 0);
        Game.Step(2);
        Assert.Contains("Gewicht: ", Master.pickupText.text);
        Assert.DoesNotContain("Weight", Master.pickupText.text);
    }

    [Fact]
    public void AnItemWithTwoBonusesIsNamedInTheLanguageOfTheSettings()
    {
        Master.settings.tooltipLang = Settings.TooltipLanguage.IT;
        Game.Step(1);
        Equipment item = Object.Instantiate(Master.startingLoot.Select(g => g.GetComponent<Equipment>()).First(e => e != null));
        item.bonusStrength = 2;
        item.bonusAgility = 2;
        // The counter is set by hand to match the two bonuses above.
        item.attrBonusesCounter = 2;
        // An empty enchantment. Building the tooltip fills in its name, which the last assert
        // checks.
        item.enchantment = new Enchantment();
        Assert.Contains("Frenetico", item.GetEquipmentTooltip(false));
        Assert.Equal("Frenetico", item.enchantment.name);
    }

    // A new game in that mode, as the host's --mode starts it.
    void StartIn(Settings.GameMode mode)
    {
        Game.Dispose();
        Game = new GameScene(1, DataDirectory, Output.Add, mode: mode);
        // Allows up to 200 steps for the level to be generated and its quest reward chosen.
        Assert.True(Game.StepUntil(() => Master.CurrentQuest != null && Master.CurrentQuest.reward != null, 200), "the level did not start");
    }

    [Fact]
    public void ColourblindModeLeavesRandomizedItemsWithoutAttributeBonuses()
    {
        StartIn(Settings.GameMode.COLORBLIND);
        // The level's items, and its loot as deep levels drop it (many bonuses each).
        List<Equipment> items = Player.CurrentRoom.holder.GetComponentsInChildren<Equipment>().ToList();
        items.Add(Master.CurrentQuest.reward.GetComponent<Equipment>());
        foreach (GameObject loot in Level.lootTable.Where(p => p.GetComponent<Equipment>() != null))
        {
            Equipment equipment = Object.Instantiate(loot).GetComponent<Equipment>();
            equipment.itemLevel = 40;
            equipment.RandomizeStats();
            items.Add(equipment);
        }
        // All six must be zero, the counter included, even for level-40 loot.
        Assert.All(items, e => Assert.Equal((0, 0, 0, 0, 0, 0), (e.attrBonusesCounter, e.bonusStrength, e.bonusAgility, e.bonusInt, e.bonusMaxHp, e.bonusSpirit)));
    }
}
