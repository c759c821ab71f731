/*
 * Builds a two-quest chain with a car, a player, a character, bandits, a spaceship, a wreck and a
 * loose part, then advances Scene one second per Play call. After each call it prints the quest
 * progress, which objects are detached, their active flags and whether they still exist, and it
 * changes one thing between calls.
 */
using System.Reflection;
using UnityEngine;

var system = new GameObject().AddComponent<GTAQuestSystem>();
system.quests = new[] { new GameObject().AddComponent<BaseQuest>(), new GameObject().AddComponent<BaseQuest>() };
var car = new GameObject();
car.transform.SetParent(system.quests[0].transform);
car.AddComponent<Rigidbody>();
var completer = car.AddComponent<ComeCloseQuestCompleter>();
foreach (var field in new[] { "comeCloseDistance", "vehicleSpeed" })
{
    // Both fields are private, so reflection sets the distance and the speed limit to 2 each.
    typeof(ComeCloseQuestCompleter).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(completer, 2f);
}
var player = new GameObject { tag = "Player" }.transform;
// The player starts 20 away on x, well beyond that distance of 2, and a later move to x = 1 brings
// it within range.
player.position = new Vector3 { x = 20 };
var character = new GameObject();
var life = character.AddComponent<CharLife>();
life.MaxHealth = 100;
var gloves = character.AddComponent<ControllerGloves>().gloves = new GameObject();
character.AddComponent<ControllerHealth>();
var bandits = new GameObject();
new GameObject().transform.SetParent(bandits.transform);
bandits.SetActive(false);
system.gameObject.AddComponent<ControllerDeadBandit>().bandits = bandits;
system.gameObject.AddComponent<ShowBandits>();
var spaceship = new GameObject().AddComponent<SpaceshipController>();
var ship = spaceship.targetGO = new GameObject();
ship.SetActive(false);
spaceship.disableOnQuest = 1;
var wreck = new GameObject();
wreck.AddComponent<IsQuestCompleteThenDestroyGO>();
var part = new GameObject();
part.transform.SetParent(new GameObject().transform);

void Play(string step)
{
    Scene.Step(1);
    // The bool casts use Object's implicit conversion, which turns false once an object has been
    // destroyed.
    System.Console.WriteLine($"{step}: progress {system.GetProgress()}; detached: car {car.transform.parent == null}, part {part.transform.parent == null}; shown: gloves {gloves.activeSelf}, bandits {bandits.activeSelf}, spaceship {ship.activeSelf}; still there: character {(bool)character}, wreck {(bool)wreck}");
}

Play("frame 1");
player.position = new Vector3 { x = 1 };
Play("player at the car");
life.currentHealth = 40;
Play("character hit");
part.AddComponent<SetParentNull>().Set();
ControllerDeadBandit.Instance.HideBandits();
Play("part detached, bandits hidden");
