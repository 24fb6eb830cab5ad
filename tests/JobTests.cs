/*
 * Drives each script through the stub engine: a test builds a small scene around a player at the
 * origin, calls Scene.Step once per frame with the keys held, then checks positions, Animator
 * parameters, gravity scale, visibility and the console log. xUnit makes a new instance for each
 * test, so the constructor resets the static scene and captures the console, where Debug.Log
 * writes, before every test. Usable puts a trigger on the player's own spot, so contact begins on
 * the first step, and PressE gives the single E press that many of the tests need.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class JobTests
{
    /// <summary>
    /// Console output, where the stub's Debug.Log writes; tests split it into lines to count log
    /// messages.
    /// </summary>
    StringWriter output = new StringWriter();
    GameObject player;
    PlayerController controller;

    public JobTests()
    {
        // This must come first: the scene, time and input are static and would otherwise carry
        // over from the previous test.
        Scene.Clear();
        Console.SetOut(output);
        player = Block("Player", "Player", 0, 0);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>();
        player.AddComponent<AudioManager>().sounds = new[] { new AudioClip { name = "Fare_fitifiti yurume loop" } };
        controller = player.AddComponent<PlayerController>();
        controller.moveSpeed = 5;
        controller.visual = Child(0, 0);
        // Feet at (±0.3, -0.6) sit 0.1 below the player's bottom edge, inside a floor whose top is
        // at -0.5.
        controller.groundChecks = new[] { Child(-0.3f, -0.6f), Child(0.3f, -0.6f) };
    }

    static GameObject Block(string name, string tag, float x, float y, float width = 1, float height = 1, bool trigger = false)
    {
        GameObject block = new GameObject(name) { tag = tag };
        block.transform.position = new Vector3(x, y, 0);
        BoxCollider2D collider = block.AddComponent<BoxCollider2D>();
        collider.size = new Vector3(width, height, 0);
        collider.isTrigger = trigger;
        return block;
    }

    Transform Child(float x, float y)
    {
        Transform child = new GameObject("Child").transform;
        child.parent = player.transform;
        child.localPosition = new Vector3(x, y, 0);
        return child;
    }

    static T Usable<T>() where T : MonoBehaviour, new()
    {
        GameObject usable = Block(typeof(T).Name, "Untagged", 0, 0, 1, 1, true);
        usable.AddComponent<Animator>();
        return usable.AddComponent<T>();
    }

    // E goes down in a frame with no physics step and is used once in the next frame's two.
    static void PressE()
    {
        Scene.fixedSteps = 0;
        Scene.Step(KeyCode.E);
        // This count stays at 2 for the rest of the test, so every later frame runs two physics
        // steps.
        Scene.fixedSteps = 2;
        Scene.Step();
    }

    /// <summary>
    /// Reads a bool or trigger from the object's Animator. A name never set gives false, and an
    /// object with no Animator throws.
    /// </summary>
    static bool IsSet(Component component, string parameter) => component.GetComponent<Animator>().GetBool(parameter);
    float Gravity => player.GetComponent<Rigidbody2D>().gravityScale;

    [Fact]
    public void PlayerWalksTheFloor()
    {
        Block("Floor", "Horizontal", 0, -1, 10, 1);
        Scene.Step(KeyCode.D);
        // 0.1 is moveSpeed 5 times the fixed 0.02-second frame, checked to four decimal places.
        Assert.Equal(0.1f, player.transform.position.x, 4);
        Assert.True(IsSet(controller, "walking"));
        Assert.Equal(10, Gravity);
        Assert.Equal(1, controller.visual.localScale.x);
        Scene.Step(KeyCode.A);
        // The walking clip's log line must appear exactly once over both walking frames.
        Assert.Single(output.ToString().Split('\n'), "Player plays Fare_fitifiti yurume loop");
        Assert.Equal(-1, controller.visual.localScale.x);
        Scene.Step();
        Assert.False(IsSet(controller, "walking"));
    }

    [Fact]
    public void PlayerHangsFromTheCeiling()
    {
        // This is the same spot and size as the floor in the first test; only the tag differs.
        Block("Ceiling", "Ceiling", 0, -1, 10, 1);
        Scene.Step();
        Assert.Equal(0, Gravity);
        Assert.Equal(180, controller.visual.eulerAngles.z);
    }

    [Fact]
    public void PlayerClimbsTheWallAndTurnsAtTheCorner()
    {
        GameObject wall = Block("Wall", "Vertical", 0, -1, 10, 1);
        Scene.Step(KeyCode.W);
        // One frame's move of 0.1 up the wall.
        Assert.Equal(0.1f, player.transform.position.y, 4);
        Assert.Equal(0, Gravity);
        Assert.Equal(90, controller.visual.eulerAngles.z);

        // After the climb the player is at y 0.1, so its feet are at (±0.3, -0.5). The shrunken
        // wall now holds only the right foot, and the small floor only the left.
        wall.transform.position = new Vector3(0.3f, -0.5f, 0);
        wall.GetComponent<BoxCollider2D>().size = new Vector3(0.2f, 0.2f, 0);
        Block("Floor", "Horizontal", -0.3f, -0.5f, 0.2f, 0.2f);
        Scene.Step(KeyCode.D, KeyCode.W);
        Assert.True(player.transform.position.x > 0.1f && player.transform.position.y > 0.2f);
    }

    [Fact]
    public void PlayerFallsInTheAir()
    {
        // With nothing under the feet, the gravity scale is 10, as on the floor.
        Scene.Step(KeyCode.D);
        Assert.Equal(10, Gravity);
    }

    [Fact]
    public void PlayerPushesABox()
    {
        // The box's left edge at 0.5 meets the player's right edge, a gap of zero that counts as
        // contact; moving it to x 5 ends the contact on the next step.
        GameObject box = Block("Box", "Box", 1, 0);
        Scene.Step();
        Assert.True(IsSet(controller, "Push"));
        box.transform.position = new Vector3(5, 0, 0);
        Scene.Step();
        Assert.False(IsSet(controller, "Push"));
    }

    [Fact]
    public void CameraFollowsThePlayer()
    {
        Block("Floor", "Horizontal", 0, -1, 10, 1);
        GameObject camera = new GameObject("Camera");
        camera.transform.position = new Vector3(0, 2, -10);
        camera.AddComponent<CameraController>().player = player;
        Scene.Step(KeyCode.D);
        // The camera keeps its starting offset of (0, 2, -10) from the player after the move.
        Assert.Equal(player.transform.position + new Vector3(0, 2, -10), camera.transform.position);
    }

    [Fact]
    public void CheeseIsEaten()
    {
        Cheese cheese = Usable<Cheese>();
        cheese.player = player;
        PressE();
        Assert.True(IsSet(controller, "Cheese"));
        // A destroyed object compares equal to null through the stub's == operator.
        Assert.True(cheese.gameObject == null);
    }

    [Fact]
    public void CuvalDropsItsRamp()
    {
        Cuval cuval = Usable<Cuval>();
        cuval.rampa = new GameObject("Rampa");
        Scene.Step();
        Assert.False(cuval.rampa.activeSelf);
        PressE();
        Assert.True(IsSet(cuval, "Drap"));
        Assert.False(cuval.GetComponent<BoxCollider2D>().enabled);
        Assert.True(cuval.rampa.activeSelf);
    }

    [Fact]
    public void DoorTakesThePlayerToTheExit()
    {
        DoorManager door = Usable<DoorManager>();
        door.exitDoor = new GameObject("Exit");
        door.exitDoor.transform.position = new Vector3(7, 3, 0);
        PressE();
        Assert.Equal(new Vector3(7, 3, 0), player.transform.position);
    }

    [Fact]
    public void SwitchCutsThePower()
    {
        Switch lever = Usable<Switch>();
        lever.elek1 = new GameObject("Elek1");
        lever.elek2 = new GameObject("Elek2");
        lever.child = new GameObject("Child");
        PressE();
        Assert.True(lever.elek1 == null && lever.elek2 == null);
        Assert.Equal(new Vector3(1, -1, 1), lever.child.transform.localScale);
    }

    static GameObject Toaster()
    {
        GameObject toaster = new GameObject("Toaster");
        toaster.AddComponent<BreedMachine>().bread = new GameObject("Bread");
        toaster.GetComponent<BreedMachine>().bread.AddComponent<Animator>();
        return toaster;
    }

    /// <summary>
    /// 151 frames of 0.02 s add 3.02 s, just past three seconds, leaving room for float rounding in
    /// Time.time.
    /// </summary>
    static void AssertBreadMadeIn3Seconds(GameObject toaster)
    {
        Transform bread = toaster.GetComponent<BreedMachine>().bread.transform;
        Assert.True(bread.gameObject.activeSelf);
        Assert.False(IsSet(bread, "BreadCreation"));
        for (int i = 0; i < 151; i++)
        {
            Scene.Step();
        }
        Assert.True(IsSet(bread, "BreadCreation"));
    }

    [Fact]
    public void ToasterButtonMakesBread()
    {
        ToasterButton button = Usable<ToasterButton>();
        button.toaster = Toaster();
        Scene.Step();
        Assert.False(button.toaster.GetComponent<BreedMachine>().bread.activeSelf);
        PressE();
        // The stub's SetTrigger logs "object: parameter", so this checks that the button's Press
        // trigger was set exactly once.
        Assert.Single(output.ToString().Split('\n'), "ToasterButton: Press");
        AssertBreadMadeIn3Seconds(button.toaster);
    }

    [Fact]
    public void ButtonStartsTheBreedMachine()
    {
        ButtonManager button = Usable<ButtonManager>();
        button.operation = "breedMachine";
        button.breedMachine = Toaster();
        PressE();
        AssertBreadMadeIn3Seconds(button.breedMachine);
    }

    [Fact]
    public void ButtonTapPoursACopyOfThePrefab()
    {
        ButtonManager button = Usable<ButtonManager>();
        button.operation = "tap";
        GameObject drop = Block("Drop", "Water", 10, 10);
        button.prefab = drop.transform;
        button.position = new GameObject("Position");
        button.position.transform.position = new Vector3(20, 5, 0);
        PressE();
        // A radius of 0.1 around (20, 5) reaches only the copy: the prefab stays at (10, 10), and
        // the player and button are at the origin.
        Collider2D copy = Physics2D.OverlapCircle(new Vector3(20, 5, 0), 0.1f);
        Assert.True(copy.gameObject != drop && copy.tag == "Water");
    }

    [Fact]
    public void ButtonDropsThePasta()
    {
        ButtonManager button = Usable<ButtonManager>();
        button.operation = "pasta";
        PressE();
        Assert.True(IsSet(button, "PastaDrap"));
    }

    [Fact]
    public void PastaCooksInWaterOnly()
    {
        // The box is far from the player at the origin. The stone's bottom at 0.5 meets the box's
        // top, so something that is not water touches it first.
        GameObject box = Block("PastaBox", "Untagged", 10, 0);
        box.AddComponent<Animator>().enabled = false;
        box.AddComponent<Rigidbody2D>();
        PastaBox pasta = box.AddComponent<PastaBox>();
        pasta.rampa = new GameObject("Rampa");
        GameObject stone = Block("Stone", "Box", 10, 1);
        Scene.Step();
        Assert.False(box.GetComponent<Animator>().enabled);
        Assert.False(pasta.rampa.activeSelf);

        stone.transform.position = new Vector3(20, 0, 0);
        // Water takes the stone's place on top of the box.
        Block("Water", "Water", 10, 1);
        Scene.Step();
        Assert.True(box.GetComponent<Animator>().enabled);
        Assert.True(IsSet(pasta, "PastaAnim"));
        Assert.Equal(0, box.GetComponent<Rigidbody2D>().gravityScale);
        Assert.False(box.GetComponent<BoxCollider2D>().enabled);
        Assert.True(pasta.rampa.activeSelf);
    }

    [Fact]
    public void TrapKillsThePlayer()
    {
        // The trap is a trigger on the player's spot, so contact alone, with no key, is enough.
        Usable<Trap>().player = player;
        Scene.Step();
        Assert.True(IsSet(controller, "Die"));
    }

    [Fact]
    public void WaterDrownsThePlayer()
    {
        // A solid water block whose left edge meets the player's right edge at x 0.5.
        Block("Water", "Water", 1, 0).AddComponent<Water>();
        Scene.Step();
        Assert.True(IsSet(controller, "Die"));
    }

    [Fact]
    public void WinShowsTheGrowingCircleAndTheCanvas()
    {
        Win win = Usable<Win>();
        win.yuvarlak = new GameObject("Yuvarlak");
        win.canvas = new GameObject("Canvas");
        win.canvas.SetActive(false);
        Scene.Step();
        Assert.False(win.yuvarlak.activeSelf);
        PressE();
        Assert.True(win.yuvarlak.activeSelf && win.canvas.activeSelf);
        Vector3 scale = win.yuvarlak.transform.localScale;
        Scene.Step();
        // One more frame, still with two physics steps from PressE, adds 7 to the circle's x and y
        // scale.
        Assert.Equal(scale + new Vector3(7, 7, 0), win.yuvarlak.transform.localScale);
    }

    [Fact]
    public void UsingNeedsThePlayerInTheTriggerAndE()
    {
        Cheese cheese = Usable<Cheese>();
        cheese.player = player;
        Scene.Step();
        // The player leaves the trigger and another block takes its place, so E is pressed while
        // something other than the player is inside.
        player.transform.position = new Vector3(20, 0, 0);
        Block("Mouse hole", "Untagged", 0, 0);
        PressE();
        Assert.False(cheese.gameObject == null);
    }
}
