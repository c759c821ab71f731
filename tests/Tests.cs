/*
 * xUnit tests for the quest helpers. Each test starts from an emptied Scene with a new two-quest
 * GTAQuestSystem, advances time with Scene.Step and asserts on progress, parenting, active flags
 * and whether objects still exist.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class Tests
{
    GTAQuestSystem system;

    public Tests()
    {
        Scene.Clear();
        ControllerDeadBandit.Instance = null;
        system = new GameObject().AddComponent<GTAQuestSystem>();
        system.quests = new[] { new GameObject().AddComponent<BaseQuest>(), new GameObject().AddComponent<BaseQuest>() };
        // Step(0) runs Awake, so GTAQuestSystem.inst points at this system while time stays
        // unchanged.
        Scene.Step(0);
    }

    static T Set<T>(T script, string field, float value)
    {
        typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
        return script;
    }

    [Fact]
    public void ComeCloseCompletesOnlyWhenNearAndSlow()
    {
        new GameObject().AddComponent<Rigidbody>().gameObject.AddComponent<ComeCloseQuestCompleter>();
        Scene.Step(1);
        var car = new GameObject();
        car.transform.SetParent(system.quests[0].transform);
        var rig = car.AddComponent<Rigidbody>();
        Set(Set(car.AddComponent<ComeCloseQuestCompleter>(), "comeCloseDistance", 3), "vehicleSpeed", 1);
        var player = new GameObject { tag = "Player" }.transform;
        player.position = new Vector3 { x = 5 };
        // The car is expected to be detached after one step even though the player, 5 away, is
        // outside the distance of 3.
        Scene.Step(1);
        Assert.Null(car.transform.parent);
        player.position = new Vector3 { x = 2 };
        // At distance 2 but with speed 2, above the limit of 1, progress must stay 0, and only
        // after the velocity drops to zero does it count.
        rig.velocity = new Vector3 { z = 2 };
        Scene.Step(1);
        Assert.Equal(0, system.GetProgress());
        rig.velocity = new Vector3();
        Scene.Step(1);
        Assert.Equal(1, system.GetProgress());
    }

    [Fact]
    public void BanditsShownAtStartAndChildrenKeptAtStartHidden()
    {
        var bandits = new GameObject();
        new GameObject().transform.SetParent(bandits.transform);
        bandits.SetActive(false);
        system.gameObject.AddComponent<ShowBandits>();
        system.gameObject.AddComponent<ControllerDeadBandit>().bandits = bandits;
        Scene.Step(1);
        Assert.True(bandits.activeSelf);
        var second = new GameObject().AddComponent<ControllerDeadBandit>();
        new GameObject().transform.SetParent(bandits.transform);
        Scene.Step(1);
        // The second ControllerDeadBandit is expected to be gone after one step.
        Assert.False(second);
        ControllerDeadBandit.Instance.HideBandits();
        Assert.False(bandits.activeSelf || bandits.transform.GetChild(0).gameObject.activeSelf);
        // The child added after Start is at index 1 and must stay active, while the parent and the
        // child present at Start are hidden.
        Assert.True(bandits.transform.GetChild(1).gameObject.activeSelf);
    }

    [Fact]
    public void GlovesAndHealthQuestAtHalfHealth()
    {
        var character = new GameObject();
        var life = character.AddComponent<CharLife>();
        life.MaxHealth = 100;
        var gloves = character.AddComponent<ControllerGloves>().gloves = new GameObject();
        character.AddComponent<ControllerHealth>();
        Scene.Step(1);
        Assert.True(gloves.activeSelf && character);
        // 50 of 100 is exactly half, and one step at that level must hide the gloves, destroy the
        // character and finish the first quest.
        life.currentHealth = 50;
        Scene.Step(1);
        Assert.False(gloves.activeSelf || character);
        Assert.Equal(1, system.GetProgress());
    }

    [Fact]
    public void AnyCompletionDestroysEnabledListenersLater()
    {
        var listening = new GameObject();
        var disabled = new GameObject();
        Set(listening.AddComponent<IsQuestCompleteThenDestroyGO>(), "destroyTime", 2);
        disabled.AddComponent<IsQuestCompleteThenDestroyGO>();
        disabled.SetActive(false);
        // A false result leaves progress at 0 but still raises the event, which is all the
        // listeners are expected to need.
        system.CurrentQuest.Completed(false);
        Scene.Step(1);
        Assert.True(listening);
        Scene.Step(1);
        Assert.False(listening);
        Assert.True(disabled);
    }

    [Fact]
    public void SetParentNullDetaches()
    {
        var part = new GameObject();
        part.transform.SetParent(new GameObject().transform);
        part.AddComponent<SetParentNull>().Set();
        Assert.Null(part.transform.parent);
    }

    [Fact]
    public void SpaceshipFollowsProgressOnceQuestSystemExists()
    {
        var spaceship = new GameObject().AddComponent<SpaceshipController>();
        var ship = spaceship.targetGO = new GameObject();
        ship.SetActive(false);
        spaceship.disableOnQuest = 1;
        GTAQuestSystem.inst = null;
        Scene.Step(1);
        GTAQuestSystem.inst = system;
        system.CurrentQuest.Completed(true);
        Scene.Step(1);
        Assert.True(ship.activeSelf);
        system.CurrentQuest.Completed(true);
        // No Step comes before this assert, so the ship must be hidden inside the completion call
        // itself.
        Assert.False(ship.activeSelf);
    }

    [Fact]
    public void QuestChainCountsOnlyTheCurrentQuest()
    {
        system.quests[1].Completed(true);
        system.quests[0].Completed(true);
        system.quests[0].Completed(true);
        system.quests[1].Completed(false);
        // quests[1] is not current at progress 0, so it is ignored. quests[0] raises progress to
        // 1, its repeat no longer matches, and the false result from quests[1] adds 0, which
        // leaves 1.
        Assert.Equal(1, system.GetProgress());
    }
}
