// The engine's part: builds one level in code, then runs a frame for each line of standard input,
// the letters in it (a, d, w, s, e) being the keys held.
using System;
using System.Linq;
using UnityEngine;

// Puts a named, tagged object at (x, y) with a box collider of width by height centred there,
// solid unless trigger is set.
GameObject Block(string name, float x, float y, float width = 1, float height = 1, string tag = "Untagged", bool trigger = false)
{
    GameObject block = new GameObject(name) { tag = tag };
    block.transform.position = new Vector3(x, y, 0);
    BoxCollider2D collider = block.AddComponent<BoxCollider2D>();
    collider.size = new Vector3(width, height, 0);
    collider.isTrigger = trigger;
    return block;
}

// Makes a 1 by 1 trigger at (x, 0), the player's height, named after T and given an Animator. It
// returns the new T so the caller can set its fields.
T Usable<T>(float x) where T : MonoBehaviour, new()
{
    GameObject usable = Block(typeof(T).Name, x, 0, 1, 1, "Untagged", true);
    usable.AddComponent<Animator>();
    return usable.AddComponent<T>();
}

// Centred at x 29 and 61 wide, the floor spans x -1.5 to 59.5. Its top at y -0.5 meets the bottom
// of the 1-high player at y 0, so they touch from the first frame.
Block("Floor", 29, -1, 61, 1, "Horizontal");
GameObject player = Block("Player", 0, 0, 1, 1, "Player");
player.AddComponent<Rigidbody2D>();
player.AddComponent<Animator>();
player.AddComponent<AudioSource>();
player.AddComponent<AudioManager>().sounds = new[] { new AudioClip { name = "Fare_fitifiti yurume loop" } };
PlayerController controller = player.AddComponent<PlayerController>();
controller.moveSpeed = 5;

// Places an empty child at an offset from the player. The feet at y -0.6 sit 0.1 below the
// player's bottom edge, inside the floor's span of -1.5 to -0.5.
Transform Child(string name, float x, float y)
{
    Transform child = new GameObject(name).transform;
    child.parent = player.transform;
    child.localPosition = new Vector3(x, y, 0);
    return child;
}

controller.visual = Child("Visual", 0, 0);
controller.groundChecks = new[] { Child("Left foot", -0.3f, -0.6f), Child("Right foot", 0.3f, -0.6f) };
GameObject camera = new GameObject("Camera");
camera.transform.position = new Vector3(0, 0, -10);
camera.AddComponent<CameraController>().player = player;

Usable<Cheese>(3).player = player;
Usable<Cuval>(6).rampa = Block("Rampa", 7.5f, -0.4f, 2, 0.2f, "Horizontal");
Usable<DoorManager>(10).exitDoor = Block("Exit door", 13, 0, 1, 1, "Untagged", true);
Switch lever = Usable<Switch>(16);
lever.elek1 = Block("Elek1", 17, 2);
lever.elek2 = Block("Elek2", 18, 2);
lever.child = new GameObject("Lever");
GameObject toaster = Block("Toaster", 21, 2);
toaster.AddComponent<BreedMachine>().bread = Block("Bread", 21, 3);
toaster.GetComponent<BreedMachine>().bread.AddComponent<Animator>();
Usable<ToasterButton>(20).toaster = toaster;
Usable<ButtonManager>(24).operation = "pasta";
ButtonManager tap = Usable<ButtonManager>(27);
tap.operation = "tap";
// Raised to y 50, the drop touches nothing; the tap's copies are made from it.
tap.prefab = Block("Drop", 0, 50, 1, 1, "Water").transform;
tap.prefab.gameObject.AddComponent<Water>();
tap.position = new GameObject("Tap");
tap.position.transform.position = new Vector3(30, 2.5f, 0);
GameObject pastaBox = Block("PastaBox", 30, 1.5f);
pastaBox.AddComponent<Animator>().enabled = false;
pastaBox.AddComponent<Rigidbody2D>();
pastaBox.AddComponent<PastaBox>().rampa = Block("Pasta rampa", 31, 0.5f, 2, 0.2f, "Horizontal");
ButtonManager breed = Usable<ButtonManager>(33);
breed.operation = "breedMachine";
breed.breedMachine = toaster;
Block("Box", 36, 0, 1, 1, "Box");
Usable<Trap>(48).player = player;
Block("Water", 52, 0, 1, 1, "Water").AddComponent<Water>();
Win win = Usable<Win>(56);
win.yuvarlak = new GameObject("Yuvarlak");
win.canvas = new GameObject("Canvas");
win.canvas.SetActive(false);
// The wall spans x 59.5 to 60.5 and y -1.5 to 5.5, so it meets the floor's right end at 59.5 and
// the ceiling's underside at 5.5.
Block("Wall", 60, 2, 1, 7, "Vertical");
Block("Ceiling", 62, 6, 5, 1, "Ceiling");

string line;
while ((line = Console.ReadLine()) != null)
{
    // Each key whose name appears in the upper-cased line is held, so "da" holds D and A. An empty
    // line runs a frame with no keys, and other letters are ignored.
    Scene.Step(Enum.GetValues<KeyCode>().Where(key => line.ToUpper().Contains(key.ToString())).ToArray());
    Vector3 position = player.transform.position;
    Console.WriteLine($"{Time.time:F2} ({position.x:F2}, {position.y:F2})");
}
