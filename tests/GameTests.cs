/*
 * Checks the dice scene end to end with xUnit. Each test builds a fresh Scene, which runs
 * MainScript's Start. It then drives the scripts through Scene.Click, Scene.Frames and the
 * reflective Scene.Call, just as the example program does. It asserts on positions, active flags,
 * rigid-body state, sprite names, the total text and console output.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	[Fact]
	public void DieReadsTheFaceThatIsUp()
	{
		Die_d6 die = new Scene().main.diceObjects[0];
		(float x, float z, int face)[] turns = { (0, 0, 1), (-90, 0, 2), (0, 90, 3), (0, -90, 4), (90, 0, 5), (180, 0, 6) };

		// Each pair turns a different die axis to world up, with both signs, so every branch of
		// Die_d6.Update is reached.
		foreach((float x, float z, int face) in turns)
		{
			die.transform.rotation = Quaternion.Euler(x, 0, z);
			Scene.Call(die, "Update");
			Assert.Equal(face, die.value);
		}
	}

	[Fact]
	public void StartLaysOutOneDieOnTheRollSprite()
	{
		Scene scene = new Scene();

		Assert.Equal(new Vector3(0, 12, 0), scene.main.diceObjects[0].transform.position);
		Assert.True(scene.main.diceObjects[0].gameObject.activeSelf);
		Assert.All(scene.main.diceObjects.Skip(1), d => Assert.False(d.gameObject.activeSelf));
		Assert.Equal("roll", scene.main.rollResetButton.image.sprite.name);
		// With gravity off, Scene.Frame leaves the die hanging at height 12 until a roll.
		Assert.False(scene.main.diceObjects[0].rigidbody.useGravity);
	}

	[Fact]
	public void TogglesChooseSixDiceAndAnOffEventChangesNothing()
	{
		Scene scene = new Scene();
		// The six-dice layout is two columns at x -1 and 1 and three rows at z 1, 0 and -1, all at
		// height 12.
		Vector3[] spots = { new(-1, 12, 1), new(1, 12, 1), new(-1, 12, 0), new(1, 12, 0), new(-1, 12, -1), new(1, 12, -1) };

		scene.Click("6");
		// Click("6") has already sent the off event for toggle 0 and the on event for toggle 5.
		// This repeated off event must change neither activatedToggle nor the layout.
		scene.main.ToggleActivated(0);

		Assert.Equal(5, scene.main.activatedToggle);
		Assert.Equal(spots, scene.main.diceObjects.Select(d => d.transform.position));
		Assert.All(scene.main.diceObjects, d => Assert.True(d.gameObject.activeSelf));
	}

	[Fact]
	public void RollSpinsTheDiceAndResetLaysThemOutAgain()
	{
		Scene scene = new Scene();
		scene.Click("2");

		scene.Click("r");
		Assert.Equal("reset", scene.main.rollResetButton.image.sprite.name);
		// All six dice are checked, not only the two active ones.
		Assert.All(scene.main.diceObjects, d => Assert.True(d.rigidbody.useGravity && d.rigidbody.angularVelocity.magnitude > 0));

		// Thirty frames are 0.6 seconds. The dice have fallen only about 1.8 units, so reset is
		// pressed while they are still in the air.
		scene.Frames(30);
		scene.Click("r");
		Assert.Equal("roll", scene.main.rollResetButton.image.sprite.name);
		Assert.Equal(new Vector3(-1, 12, 1), scene.main.diceObjects[0].transform.position);
		Assert.Equal(new Vector3(1, 12, -1), scene.main.diceObjects[1].transform.position);
		Assert.All(scene.main.diceObjects, d =>
		{
			Assert.False(d.rigidbody.useGravity);
			Assert.Equal(Vector3.zero, d.rigidbody.velocity);
			Assert.Equal(Vector3.zero, d.rigidbody.angularVelocity);
			Assert.Equal(Quaternion.identity, d.transform.rotation);
		});
	}

	[Fact]
	public void TotalCountsOnlyTheActiveDiceAfterTheyLand()
	{
		Scene scene = new Scene();
		scene.Click("2");
		// Die 2 is inactive. Its 6 would make the total wrong if inactive dice were counted.
		scene.main.diceObjects[2].value = 6;

		scene.Click("r");
		// Two hundred frames are four seconds. Scene.Frame clamps a landed die to exactly 0.5, so
		// the check below can compare y exactly.
		scene.Frames(200);

		Assert.All(scene.main.diceObjects.Take(2), d => Assert.Equal(0.5f, d.transform.position.y));
		Assert.Equal((scene.main.diceObjects[0].value + scene.main.diceObjects[1].value).ToString(), scene.main.textMeshObject.GetComponent<TextMesh>().text);
	}

	[Fact]
	public void KnockOnThePlaneSoundsByTheDieSpeed()
	{
		Scene scene = new Scene();
		SoundScript sound = scene.sounds[0];
		StringWriter output = new StringWriter();
		// Captures the lines written by the stub's AudioSource.Play and by print.
		Console.SetOut(output);

		scene.main.diceObjects[0].rigidbody.velocity = new Vector3(0, -1.5f, 0);
		Scene.Call(sound, "OnTriggerEnter", scene.plane);
		Assert.Equal(0.5f, sound.audioSource.volume);

		scene.main.diceObjects[0].rigidbody.velocity = new Vector3(0, -4, 0);
		Scene.Call(sound, "OnTriggerEnter", scene.plane);
		Assert.Equal(1, sound.audioSource.volume);

		output.GetStringBuilder().Clear();
		// A collider on an object not named Plane should only log its name and play no knock.
		Scene.Call(sound, "OnTriggerEnter", new GameObject("Table").AddComponent<Collider>());
		Assert.Equal("Name: Table" + Environment.NewLine, output.ToString());
	}
}
