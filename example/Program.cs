/*
 * Builds a ground box on layer 8 and a player box two units above it, then runs one Engine.Frame
 * per console line. Each line sets that frame's input alone: "jump" holds Jump, "touch" gives one
 * touch, "escape" presses Escape, and anything else clears all three. After each frame it prints
 * the player's height, grounded flag and farting bool, and it stops at end of input or once
 * Application.quit is set.
 */
using System;
using UnityEngine;

// The engine's part: builds the scene and runs a frame a line of input.
public static class Program {
	public static GameObject BuildScene() {
		GameObject ground = new GameObject();
		ground.layer = 8;
		ground.AddComponent<BoxCollider>().size = new Vector3(20, 1);
		GameObject player = new GameObject();
		player.transform.position = new Vector3(0, 2);
		player.AddComponent<BoxCollider>();
		player.AddComponent<Animator>();
		player.AddComponent<AudioSource>();
		PlayerPhysics physics = player.AddComponent<PlayerPhysics>();
		// Bit 8 matches ground.layer, so raycasts see the ground but not the player's own box on
		// layer 0.
		physics.collisionMask.value = 1 << 8;
		physics.playerModel = player;
		player.AddComponent<PlayerController>().fartSounds = new[] { new AudioClip { name = "fart 1" }, new AudioClip { name = "fart 2" } };
		GameObject camera = new GameObject();
		camera.tag = "MainCamera";
		camera.AddComponent<GameManager>().player = player;
		return player;
	}

	static void Main() {
		GameObject player = BuildScene();
		PlayerController.OnJump += () => Console.WriteLine("jump");
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null) {
			Input.button = line == "jump" ? "Jump" : null;
			Input.touchCount = line == "touch" ? 1 : 0;
			Input.keyDown = line == "escape" ? KeyCode.Escape : null;
			Engine.Frame();
			Console.WriteLine("y {0:F3} grounded {1} farting {2}", player.transform.position.y, player.GetComponent<PlayerPhysics>().grounded, player.GetComponent<Animator>().bools["farting"]);
		}
	}
}
