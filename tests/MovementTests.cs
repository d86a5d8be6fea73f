/*
 * Checks Controller2D on the built level's two robots: walking from the Horizontal axis, from the
 * one-shot GlobalManager.curDirection and from the touch pads, and jumping from the Jump button,
 * the up arrow and GlobalManager.canPlayerJump. It also checks being carried or pushed by objects
 * named as moving platforms, belts or button holders, the respawn on OnDeath, and the growth of
 * the pads. Start gives each test a fresh scene with 0.1 s already played. robot1 responds to
 * input and rests at (0, 1, 0), while robot2 stays at (-5, 1, 0).
 */
using UnityEngine;
using Xunit;

public class MovementTests
{
	static Controller2D Robot1 { get { return Level.robot1.GetComponent<Controller2D>(); } }

	static void Start()
	{
		Scene.New();
		Level.Build();
		Scene.Play(0.1f);
	}

	[Fact]
	public void TheCurrentRobotWalksFromTheAxisAndFromTheOneShotDirectionAndFacesItsWay()
	{
		Start();
		Input.axes["Horizontal"] = 1;
		Scene.Play(1);
		// At walking speed the robot covers between 2 and 3 units in one second.
		Assert.InRange(Level.robot1.transform.position.x, 2, 3);
		Assert.True((Level.robot1.transform.rotation * Vector3.forward).x > 0.99f);
		Assert.True(Level.robot1.GetComponent<Animation>().IsPlaying("walk"));
		Assert.True(Level.robot2.GetComponent<Animation>().IsPlaying("idle"));
		Input.axes["Horizontal"] = 0;
		GlobalManager.curDirection = -1;
		Scene.Play(1);
		// The one-shot direction is read once and reset to 0, yet the robot keeps -x as its
		// movement direction and facing.
		Assert.Equal(0, GlobalManager.curDirection);
		Assert.Equal(-1, Robot1.GetMovementDirection().x);
		Assert.True((Level.robot1.transform.rotation * Vector3.forward).x < -0.99f);
	}

	[Fact]
	public void EachPressOfJumpUpArrowOrTheTouchJumpGivesOneJumpAndTheRobotLands()
	{
		Start();
		Input.buttons.Add("Jump");
		Scene.Play(0.3f);
		Assert.True(Level.robot1.transform.position.y > 2);
		Scene.Play(1);
		Assert.Equal(1, Level.robot1.transform.position.y, 3);
		Assert.True(Robot1.IsGrounded());
		// Clearing the button before adding the key makes the next frame see a new press; each
		// jump needs one.
		Input.buttons.Clear();
		Input.keys.Add(KeyCode.UpArrow);
		Scene.Play(0.3f);
		Assert.True(Level.robot1.transform.position.y > 2);
		Input.keys.Clear();
		Scene.Play(1);
		GlobalManager.canPlayerJump = 1;
		Scene.Play(0.3f);
		Assert.True(Level.robot1.transform.position.y > 2);
		Assert.Equal(0, GlobalManager.canPlayerJump);
	}

	[Fact]
	public void NeitherAnUncontrolledRobotNorAnyWhileNotPlayingMoves()
	{
		Start();
		Input.axes["Horizontal"] = 1;
		Input.buttons.Add("Jump");
		Scene.Play(0.3f);
		Assert.Equal(new Vector3(-5, 1, 0), Level.robot2.transform.position);
		GlobalManager.isPlaying = false;
		var stopped = Level.robot1.transform.position;
		Scene.Play(0.3f);
		Assert.Equal(stopped, Level.robot1.transform.position);
	}

	[Fact]
	public void AMovingBoxCarriesTheRobotBeltsPushItAndPlatformAndButtonFlagsFollowTheCurrentRobot()
	{
		Scene.New();
		Level.Build();
		var platform = Level.Box("MovingPlatform", new Vector3(0, 0.25f, 0), new Vector3(2, 0.5f, 2));
		Scene.Play(0.1f);
		Assert.True(GlobalManager.isCurTargetOnMovingPlatform);
		for (int i = 0; i < 20; i++) {
			platform.transform.position += new Vector3(0.05f, 0, 0);
			Scene.Play(0.02f);
		}
		// Twenty steps of 0.05 carry the robot 1 unit along with the platform.
		Assert.Equal(1, Level.robot1.transform.position.x, 1);

		platform.name = "ConveyorBelt";
		float x = Level.robot1.transform.position.x;
		Scene.Play(0.2f);
		// The belt moves the robot 0.5 units a second, so 0.1 in 0.2 s. After
		// SetConveyorBeltMovingDistance(false), it moves the robot back by the same amount.
		Assert.Equal(x + 0.1f, Level.robot1.transform.position.x, 3);
		Robot1.SetConveyorBeltMovingDistance(false);
		Scene.Play(0.2f);
		Assert.Equal(x, Level.robot1.transform.position.x, 3);
		Assert.False(GlobalManager.isCurTargetOnMovingPlatform);

		platform.name = "ButtonHolder";
		Scene.Play(0.02f);
		Assert.True(GlobalManager.isCurTargetOnButton);
		// A moving box under the uncontrolled robot at x -5 does not set the flag for the current
		// robot.
		Level.Box("MovingBox", new Vector3(-5, 0.25f, 0), new Vector3(2, 0.5f, 2));
		Scene.Play(0.1f);
		Assert.False(GlobalManager.isCurTargetOnMovingPlatform);
	}

	[Fact]
	public void OnDeathPutsTheRobotBackOnItsSpawnPoint()
	{
		Start();
		Input.axes["Horizontal"] = 1;
		Scene.Play(0.5f);
		Level.robot1.SendMessage("OnDeath");
		Assert.Equal(new Vector3(0, 1, 0), Level.robot1.transform.position);
	}

	[Fact]
	public void ATouchOverAPadWalksOrJumpsTheCurrentRobotAndOneElsewhereDoesNothing()
	{
		Start();
		// The point (512, 700) lies on no pad, so the robot does not move.
		Input.touches = new[] { new Touch { position = new Vector2(512, 700) } };
		Scene.Play(0.5f);
		Assert.Equal(new Vector3(0, 1, 0), Level.robot1.transform.position);
		Input.touches = Level.TouchOn(Level.leftPad);
		Scene.Play(0.5f);
		Assert.True(Level.robot1.transform.position.x < -0.5f);
		Input.touches = Level.TouchOn(Level.jumpPad);
		Scene.Play(0.2f);
		Assert.True(Level.robot1.transform.position.y > 1.5f);
	}

	[Fact]
	public void TheLeftAndRightPadsGrowThreeSecondsAfterStart()
	{
		Start();
		Scene.Play(2.8f);
		// Start already played 0.1 s, so this check is 2.9 s in. At 3.1 s in, the side pads have
		// grown and the jump pad has not.
		Assert.Equal(new Vector3(100, 100, 1), Level.leftPad.GetComponent<BoxCollider>().size);
		Scene.Play(0.2f);
		Assert.Equal(new Vector3(200, 180, 0), Level.leftPad.GetComponent<BoxCollider>().size);
		Assert.Equal(new Vector3(200, 180, 0), Level.rightPad.GetComponent<BoxCollider>().size);
		Assert.Equal(new Vector3(100, 100, 1), Level.jumpPad.GetComponent<BoxCollider>().size);
	}
}
