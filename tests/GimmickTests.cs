/*
 * Drives whole stages through GameDriver and the Race helpers, checking each gimmick by what the
 * game prints (quads and sounds) and by the rider's position, velocity, vehicle and miss state.
 * Every stage test begins with StartArea1, which deletes and reinitialises the save, so nothing
 * from an earlier test carries over. The last test builds no stage. It makes a course with Course
 * from one floor and one rolling ball, then steps it frame by frame with Frames.
 */
using System.Collections.Generic;
using System.IO;
using Syvatro;
using Xunit;
using static Race;

/// <summary>
/// The course gimmicks acting on the rider, in the stages that carry them (Alps 2-1 blocks,
/// New Delhi 3-1 trampoline and fan, London 4-1 cannon and items, Beijing 5-1 needles and bird).
/// </summary>
public class GimmickTests
{
	/// <summary>A fresh save with the country open, then from the mode menu World Tour, the country and its area 1.</summary>
	static string StartArea1(int country)
	{
		WaitForSave();
		File.Delete(FenlerenUserData.GAMEFILE);
		FenlerenUserData.getData().initialize(0);
		// Countries count from 1, so country 2 opens index 1 of mUnLockedArea.
		FenlerenUserData.getData().mGameData.mUnLockedArea[country - 1] = 1;
		List<string> lines = new List<string> { "Circle", "wait 60" };
		// One Right and 10 waiting frames for each country past the first: country 4 adds three
		// such pairs, country 1 adds none.
		for (int i = 1; i < country; i++)
			lines.AddRange(new[] { "Right", "wait 10" });
		lines.AddRange(new[] { "Circle", "wait 60", "Circle" });
		// The log joins what the menu start, the selection lines and ToRace printed, in that
		// order.
		return GameDriver.StartInMenu() + GameDriver.Run(lines.ToArray()) + ToRace();
	}

	[Fact]
	public void FrailBlocksBreakOnceRiddenAFallingBlockStaysAFloorAndMovingBlocksCarryTheRider()
	{
		StartArea1(2);
		string log = RideTo(150, "screen") + RideTo(180);
		Assert.Contains("quad: TextureGimmickFrailBlock.png", log);
		Assert.Contains("sound: SoundSE306.wav", log);
		Assert.Equal(0f, Rider.getPos().Y);
		// Each block of the first frail block gimmick must have the disabled flag set after being
		// ridden over.
		Assert.All(((ChariGimmickFrailBlock)ChariComponent.getRoot().getTypedFirstObject(ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_FRAIL_BLOCK)).getBlockList(),
			b => Assert.Equal(ChariConst.GimmickFlagsDisabled, b.mFlags & ChariConst.GimmickFlagsDisabled));

		log = RideTo(255, "screen") + RideTo(290, "screen");
		Assert.Contains("quad: TextureGimmickFallingBlock00.png", log);
		Assert.Contains("quad: TextureGimmickFallingBlock01.png", log);
		RideTo(296.9f, "Circle");
		RideTo(340);
		Assert.Equal(12f, Rider.getPos().Y);

		RideTo(358, "Circle");
		RideTo(400);
		// The height is sampled at 400 and again at 405; being in range and then higher shows the
		// rider carried upward.
		float y = Rider.getPos().Y;
		RideTo(405);
		Assert.InRange(y, 16, 24);
		Assert.True(Rider.getPos().Y > y);

		RideTo(452, "Circle");
		RideTo(490);
		y = Rider.getPos().Y;
		RideTo(495);
		Assert.InRange(y, 18, 26);
		Assert.True(Rider.getPos().Y > y);
	}

	[Fact]
	public void ATrampolineAndAFanLiftTheRider()
	{
		StartArea1(3);
		string log = RideTo(140, "Circle") + RideTo(270, "screen") + RideTo(290);
		Assert.Contains("quad: TextureGimmickTrampoline00.png", log);
		Assert.Contains("sound: SoundSE301.wav", log);
		Assert.True(Rider.getPos().Y > 30);

		log = RideTo(350, "screen") + RideTo(380);
		Assert.Contains("quad: TextureGimmickFan.png", log);
		Assert.True(Rider.getPos().Y > 30);
		Assert.False(Rider.isMiss());
	}

	[Fact]
	public void ACannonLaunchesAndAnItemChangesTheBikeForItsTime()
	{
		StartArea1(4);
		string log = RideTo(140, "Circle") + RideTo(260, "screen") + RideTo(266) + GameDriver.Run("wait 10");
		Assert.Contains("quad: TextureGimmickCannon.png", log);
		Assert.Contains("sound: SoundSE308.wav", log);
		// SE309 must not play in the first 10 frames after reaching 266, but must play in the 12
		// after those, so the launch comes between them.
		Assert.DoesNotContain("sound: SoundSE309.wav", log);
		// The rider stays between x 266 and 268 while the cannon holds it.
		Assert.InRange(Rider.getPos().X, 266, 268);
		log = GameDriver.Run("wait 12");
		Assert.Contains("sound: SoundSE309.wav", log);
		Assert.True(Rider.getVelocity().X > 50 && Rider.getVelocity().Y > 50);

		log = RideTo(296.9f, "Circle") + RideTo(370, "screen") + RideTo(465);
		Assert.Contains("quad: bike_rocket.png", log);
		Assert.Contains("sound: SoundSE202.wav", log);
		Assert.Equal(ChariConst.CHARI_VEHICLE_TYPE_ENUM.CHARI_VEHICLE_TYPE_ROCKET, Rider.mVehicleType);
		// Exact speeds: 80 while the rocket is on, and 40 again once its time has ended by 492.
		Assert.Equal(80f, Rider.getVelocity().X);
		log = RideTo(492);
		Assert.Contains("sound: SoundSE106.wav", log);
		Assert.Equal(ChariConst.CHARI_VEHICLE_TYPE_ENUM.CHARI_VEHICLE_TYPE_NORMAL, Rider.mVehicleType);
		Assert.Equal(40f, Rider.getVelocity().X);

		// the glider sinks slowly, the propeller jumps again and again
		log = RideTo(505, "Circle") + RideTo(545);
		Assert.Contains("sound: SoundSE204.wav", log);
		Assert.Equal(-20f, Rider.getVelocity().Y);
		log = RideTo(605, "Circle") + RideTo(610, "Circle") + RideTo(615, "Circle");
		Assert.Contains("sound: SoundSE203.wav", log);
		Assert.Contains("sound: SoundSE103.wav", log);
	}

	[Fact]
	public void ANeedleOrABirdMakesTheRiderMiss()
	{
		StartArea1(5);
		string log = RideTo(150, "screen") + GameDriver.Run("wait 30");
		Assert.Contains("quad: TextureGimmickNeedle.png", log);
		Assert.True(Rider.isMiss());
		Assert.True(Rider.getPos().Y > -40);

		// A second StartArea1 starts a fresh save and run, so the bird part begins with a rider
		// who has not missed.
		StartArea1(5);
		log = RideTo(140, "Circle") + RideTo(296.9f, "Circle") + RideTo(360, "screen");
		Assert.Contains("quad: Bird_256x256.png", log);
		Assert.False(Rider.isMiss());
		RideTo(368, "Circle");
		RideTo(380);
		Assert.True(Rider.isMiss());
	}

	[Fact]
	public void ARollingBallBouncesOnItsFirstLanding()
	{
		// a ball of size 2 at (200, 10), woken at once, at rest, bounciness 0.5
		ChariGimmickCaber caber = new ChariGimmickCaber();
		caber.setGimmickCaberPoints(new List<float> { 200, 10, -250, 0, 0, 0, 0, 0, 0, 10, 0.5f, 2 });
		ChariComponent root = Course(Make(new ChariFloor(), f => f.setFloorPoints(new List<float> { -20, 0, 400, 0 }, 0, 0, 0)), caber);
		ChariGimmickCaber.OneBlock ball = caber.getBlockList()[0];
		// Steps at most 300 frames, stopping as soon as the ball's Y is 1 or lower, which is once
		// it has come down.
		for (int n = 0; n < 300 && ball.mWork.Y > 1; n++)
			Frames(root, 1);
		float top = 0;
		// Frames sits in the iterator part of the loop, so the first sample is taken before any
		// further step, at the landing height.
		for (int n = 0; n < 60; n++, Frames(root, 1))
			top = System.Math.Max(top, ball.mWork.Y);
		// A top of at least 1.5 shows the ball rose again after landing, and a top of at most 10
		// shows it stayed below its starting height.
		Assert.InRange(top, 1.5f, 10);
	}
}
