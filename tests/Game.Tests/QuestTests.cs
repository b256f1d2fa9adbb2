/*
 * Checks quests. QuestOfKind restarts the game with seeds 1 to 39 until the quest drawn is of the
 * kind wanted and can be finished. Each test then completes it as a player would and checks the
 * reward and the floating text. A second test goes through seeds 1 to 12 and checks that every
 * quest drew its room, target or dropper.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class QuestTests : Play
{
    // Quest picks its kind with Random: a game whose seed gave this kind, ready to be done.
    Quest QuestOfKind(Quest.QuestType type)
    {
        for (int seed = 1; seed < 40; seed++)
        {
            Start(seed);
            Quest quest = Master.CurrentQuest;
            // A quest to kill a superelite needs a target, and one to collect an item needs an
            // enemy that drops it; other quests need only a reward.
            if (quest.type == type && !quest.completed && quest.reward != null
                && (type != Quest.QuestType.KILL_SUPERELITE || quest.target != null)
                && (type != Quest.QuestType.COLLECT_ITEM || Level.AllEnemies.Any(e => e.dropsQuestItem)))
            {
                // Output is cleared, so Printed sees only lines from this game and not from the
                // seeds passed over.
                Output.Clear();
                return quest;
            }
        }
        throw new Xunit.Sdk.XunitException("no seed gave a " + type + " quest");
    }

    static void Kill(BasicEnemy enemy)
    {
        // Damage equal to the enemy's HP, without knockback, kills it where it stands.
        enemy.TakeDamageWithoutKnockback(enemy.hp);
    }

    [Theory]
    [InlineData(Quest.QuestType.CLEAR_ROOM)]
    [InlineData(Quest.QuestType.KILL_SUPERELITE)]
    [InlineData(Quest.QuestType.COLLECT_ITEM)]
    public void EachQuestKindCompletesAndShowsItsReward(Quest.QuestType type)
    {
        Quest quest = QuestOfKind(type);
        if (type == Quest.QuestType.CLEAR_ROOM)
        {
            BasicEnemy[] enemies = quest.questRoom.enemies.ToArray();
            // Every enemy but the first is killed, so the room is not yet clear.
            foreach (BasicEnemy enemy in enemies.Skip(1))
                Kill(enemy);
            Game.Step(2);
            Assert.False(quest.completed);
            Kill(enemies[0]);
        }
        else if (type == Quest.QuestType.KILL_SUPERELITE)
        {
            Assert.True(quest.target.isElite);
            Kill(quest.target);
        }
        else
        {
            Kill(Level.AllEnemies.First(e => e.dropsQuestItem));
            Game.Step(2);
            Assert.False(quest.completed);
            QuestItem item = Master.CurrentDungeon.GetComponentsInChildren<QuestItem>().Single();
            // The player is placed 20 units above the item and walks down onto it, which picks it
            // up and destroys it.
            Player.transform.position = item.transform.position + new Vector3(0, 20, 0);
            Game.Axis("Vertical", -1);
            Game.Step(10);
            Game.Axis("Vertical", 0);
            Assert.True(item == null);
        }
        Game.Step(2);
        Assert.True(quest.completed);
        Assert.True(Printed("[FloatText] Quest completed"));
        // The reward, a Transform, sits at the origin.
        Assert.Equal(Vector3.zero, quest.reward.position);
    }

    // The room, the enemy or the item's dropper is drawn for each kind: never none, so no quest is done at once.
    [Fact]
    public void EveryQuestDrawsItsRoomTargetOrDropperAndIsNotDoneAtTheStart()
    {
        for (int seed = 1; seed <= 12; seed++)
        {
            Start(seed);
            Quest quest = Master.CurrentQuest;
            Assert.False(quest.completed, "seed " + seed + ": " + quest.type);
            Assert.NotNull(quest.reward);
            if (quest.type == Quest.QuestType.CLEAR_ROOM)
                Assert.Contains(quest.questRoom, Level.Rooms);
            else if (quest.type == Quest.QuestType.KILL_SUPERELITE)
                Assert.True(quest.target.isElite && !quest.title.Contains("?"));
            else
                Assert.Single(Level.AllEnemies, e => e.dropsQuestItem);
        }
    }
}
