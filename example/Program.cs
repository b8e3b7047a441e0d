// Plays Unity's part, and no more: builds the scene, turns typed lines into clicks and runs the frames,
// with a plain fall and spin in place of the physics engine.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

const string help = "Type 1 to 6 to choose that many dice, or r to roll or reset.";
Scene scene = new Scene();
Console.WriteLine(help);

Show();
string line;

while((line = Console.ReadLine()) != null)
{
	if(!scene.Click(line.Trim()))
	{
		Console.WriteLine(help);
	}

	Show();
}

// About four seconds of frames, then the button's sprite, the total and each active die.
void Show()
{
	scene.Frames(200);
	Console.WriteLine("button " + scene.main.rollResetButton.image.sprite.name + ", total " + scene.main.textMeshObject.GetComponent<TextMesh>().text + ": "
		+ string.Join(", ", scene.main.diceObjects.Where(d => d.gameObject.activeSelf).Select(d => d.value + " at " + d.transform.position)));
}

public class Scene
{
	public MainScript main = new GameObject("Main").AddComponent<MainScript>();
	public SoundScript[] sounds = new SoundScript[6];
	public Collider plane = new GameObject("Plane").AddComponent<Collider>();

	public Scene()
	{
		main.textMeshObject = new GameObject("Total");
		main.textMeshObject.AddComponent<TextMesh>();
		main.rollSprite = new Sprite { name = "roll" };
		main.resetSprite = new Sprite { name = "reset" };
		main.rollResetButton = new GameObject("Button").AddComponent<Button>();
		main.rollResetButton.gameObject.AddComponent<Image>();
		main.diceToggles = new Toggle[6];
		main.diceObjects = new Die_d6[6];

		for(int i = 0; i < 6; i++)
		{
			main.diceToggles[i] = new GameObject("Toggle" + i).AddComponent<Toggle>();
			main.diceObjects[i] = new GameObject("d" + (i + 1)).AddComponent<Die_d6>();
			main.diceObjects[i].gameObject.AddComponent<Rigidbody>();
			GameObject trigger = new GameObject("Trigger");
			trigger.transform.parent = main.diceObjects[i].transform;
			sounds[i] = trigger.AddComponent<SoundScript>();
			sounds[i].audioSource = trigger.AddComponent<AudioSource>();
		}

		main.diceToggles[0].isOn = true;
		Call(main, "Start");
	}

	// The engine's methods are private, so they are called by reflection.
	public static void Call(object target, string method, params object[] args) => target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);

	// 1 to 6 clicks that toggle as a toggle group does; r clicks the roll/reset button.
	public bool Click(string line)
	{
		int which;

		if(line == "r")
		{
			main.RollResetButtonPressed();
		}
		else if(int.TryParse(line, out which) && which >= 1 && which <= 6)
		{
			int on = Array.FindIndex(main.diceToggles, t => t.isOn);

			if(on != which - 1)
			{
				main.diceToggles[on].isOn = false;
				main.ToggleActivated(on);
				main.diceToggles[which - 1].isOn = true;
				main.ToggleActivated(which - 1);
			}
		}
		else
		{
			return false;
		}

		return true;
	}

	// Frames of 0.02 seconds each.
	public void Frames(int count)
	{
		for(int i = 0; i < count; i++)
		{
			Frame(0.02f);
		}
	}

	// Active dice with gravity on fall and spin until they reach the table, knock and stop.
	public void Frame(float seconds)
	{
		for(int i = 0; i < 6; i++)
		{
			Die_d6 die = main.diceObjects[i];

			if(!die.gameObject.activeSelf)
			{
				continue;
			}

			Rigidbody body = die.rigidbody;
			Transform place = die.transform;

			if(body.useGravity && place.position.y > 0.5f)
			{
				body.velocity = body.velocity + new Vector3(0, -9.81f * seconds, 0);
				place.position = place.position + body.velocity * seconds;
				Vector3 turn = body.angularVelocity * (seconds * 57.3f);
				place.rotation = Quaternion.Euler(turn.x, turn.y, turn.z) * place.rotation;

				if(place.position.y <= 0.5f)
				{
					place.position = new Vector3(place.position.x, 0.5f, place.position.z);
					Call(sounds[i], "OnTriggerEnter", plane);
					body.velocity = Vector3.zero;
					body.angularVelocity = Vector3.zero;
				}
			}

			Call(die, "Update");
		}

		Call(main, "Update");
	}
}
