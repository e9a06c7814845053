/*
 * Each test builds the example scene and steps Engine.Frame directly, setting the static Input
 * fields in between. The tests check idle landing, a held jump with a single OnJump event and
 * sound, and quitting on Escape alone.
 */
using UnityEngine;
using Xunit;

// One class, as the stand-in's state is static.
public class Tests {
	GameObject player;

	/// <summary>
	/// GameObject.all, Input and Application are static, so they are reset before each build, or
	/// earlier tests' objects would stay in raycasts and frames.
	/// </summary>
	public Tests() {
		GameObject.all.Clear();
		Input.button = null;
		Input.keyDown = null;
		Application.quit = false;
		player = Program.BuildScene();
	}

	void Frames(int count) {
		for (int i = 0; i < count; i++)
			Engine.Frame();
	}

	[Fact]
	public void IdleFramesLandThePlayerASkinAboveTheGround() {
		Frames(30);
		Assert.True(player.GetComponent<PlayerPhysics>().grounded);
		// The ground's top is at 0.5 and the player's half-height is 0.5, so 1.005 leaves a 0.005
		// gap.
		Assert.Equal(1.005f, player.transform.position.y, 4);
	}

	[Fact]
	public void JumpHeldLiftsWithOneSoundUntilLetGo() {
		int jumps = 0;
		PlayerController.PlayerControllerBroadcaster count = () => jumps++;
		PlayerController.OnJump += count;
		Frames(30);
		Input.button = "Jump";
		Frames(5);
		PlayerController.OnJump -= count;
		Animator animator = player.GetComponent<Animator>();
		AudioSource audio = player.GetComponent<AudioSource>();
		Assert.Equal(1, jumps);
		Assert.Equal(1.13f, player.transform.position.y, 3);
		Assert.True(animator.bools["farting"]);
		Assert.Contains(audio.clip, player.GetComponent<PlayerController>().fartSounds);
		Input.button = null;
		Engine.Frame();
		Assert.False(animator.bools["farting"]);
		Assert.Null(audio.clip);
	}

	[Fact]
	public void OnlyEscapeQuits() {
		Engine.Frame();
		Assert.False(Application.quit);
		Input.keyDown = KeyCode.Escape;
		Engine.Frame();
		Assert.True(Application.quit);
	}
}
