/*
 * Drives a dice-rolling scene. A toggle choice sets how many of six dice are shown and where they
 * sit. A button alternates between rolling them under physics and putting them back. Every frame,
 * the values of the visible dice are summed into a text mesh. ToggleActivated and ResetDice both
 * end in AlignDice, which places and enables dice by activatedToggle and sets diceAligned;
 * RollResetButtonPressed reads diceAligned to choose between rolling and resetting.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class MainScript : MonoBehaviour
{
	/// <summary>
	/// Index of the chosen toggle. AlignDice shows activatedToggle + 1 dice for 0 to 5; any other
	/// value leaves positions and active states as they were.
	/// </summary>
	public int activatedToggle;
	public GameObject textMeshObject;
	public Sprite rollSprite;
	public Sprite resetSprite;

	//dice order: d1, d2, d3, d4, d5, d6
	public Toggle[] diceToggles;
	public Die_d6[] diceObjects;
	public Button rollResetButton;



	private System.Random rand;
	private int value;

	//position variables for dice
	private Vector3 topLeft = new Vector3(-1, 12, 1);
	private Vector3 topRight = new Vector3(1, 12, 1);
	private Vector3 middleLeft = new Vector3(-1, 12, 0);
	private Vector3 middle = new Vector3(0, 12, 0);
	private Vector3 middleRight = new Vector3(1, 12, 0);
	private Vector3 bottomLeft = new Vector3(-1, 12, -1);
	private Vector3 bottomRight = new Vector3(1, 12, -1);
	/// <summary>
	/// True after AlignDice has placed the dice with gravity off. False once a roll has started, so
	/// the next button press resets instead of rolling again.
	/// </summary>
	private bool diceAligned = true;

	// Use this for initialization
	void Start ()
	{
		// Seeded from the current tick count cast to Int32, before ResetDice and before any roll
		// uses r().
		rand = new System.Random( ( Int32 )DateTime.Now.Ticks );
		ResetDice();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The sum restarts each frame, and only dice whose own active flag is set count. For
		// example, two active dice showing 3 and 5 display "8".
		value = 0;

		foreach(Die_d6 die in diceObjects)
		{
			if(die.gameObject.activeSelf)
			{
				value += die.value;
			}
		}

		textMeshObject.GetComponent<TextMesh>().text = value + "";
	}

	public void ToggleActivated(int whichToggle)
	{
		// Acts only when the indexed toggle is on, so a call for a toggle being switched off
		// changes nothing.
		if(diceToggles[whichToggle].isOn)
		{
			activatedToggle = whichToggle;
			ResetDice();
		}
	}

	public void RollResetButtonPressed()
	{
		if(diceAligned)
		{
			// The button now shows the reset sprite, since the next press will reset.
			rollResetButton.image.sprite = resetSprite;
			
			foreach(Die_d6 die in diceObjects)
			{
				die.rigidbody.useGravity = true;
				// Each axis gets its own spin from r(), and gravity drops the dice from height 12.
				// Inactive dice get these settings too, but ResetDice clears them.
				die.rigidbody.angularVelocity = new Vector3(r(), r(), r());
			}
			
			diceAligned = false;
		}

		else
		{
			ResetDice();
		}
	}

	void ResetDice()
	{
		rollResetButton.image.sprite = rollSprite;

		// All six dice are cleared, including those AlignDice then hides, so a die shown later
		// starts still and upright.
		foreach(Die_d6 die in diceObjects)
		{
			//physics reset
			die.rigidbody.useGravity = false;
			die.rigidbody.velocity = Vector3.zero;
			die.rigidbody.angularVelocity = Vector3.zero;
			
			//rotation reset
			die.transform.rotation = Quaternion.identity;
		}

		// Positions are set after physics is zeroed and gravity is off, so the dice hang in place
		// at height 12 until the next roll.
		AlignDice();
	}

	//Returns a random number from -50 to 50
	private float r()
	{
		// NextDouble gives a value in [0, 1), which is scaled and shifted: 0.25 gives 25 - 50 =
		// -25. 50 itself is never returned.
		return (float)(rand.NextDouble() * 100 - 50);
	}

	private void AlignDice()
	{
		// Case n places dice 0 to n in a pip-like pattern at height 12 and disables the rest. For
		// example, case 2 puts three dice on the diagonal topLeft, middle, bottomRight.
		switch(activatedToggle)
		{
		case 0:
		{
			diceObjects[0].transform.position = middle;
			
			diceObjects[0].gameObject.SetActive(true);
			diceObjects[1].gameObject.SetActive(false);
			diceObjects[2].gameObject.SetActive(false);
			diceObjects[3].gameObject.SetActive(false);
			diceObjects[4].gameObject.SetActive(false);
			diceObjects[5].gameObject.SetActive(false);
		}
			break;
		case 1:
		{
			diceObjects[0].transform.position = topLeft;
			diceObjects[1].transform.position = bottomRight;

			diceObjects[0].gameObject.SetActive(true);
			diceObjects[1].gameObject.SetActive(true);
			diceObjects[2].gameObject.SetActive(false);
			diceObjects[3].gameObject.SetActive(false);
			diceObjects[4].gameObject.SetActive(false);
			diceObjects[5].gameObject.SetActive(false);
		}
			break;
		case 2:
		{
			diceObjects[0].transform.position = topLeft;
			diceObjects[1].transform.position = middle;
			diceObjects[2].transform.position = bottomRight;

			diceObjects[0].gameObject.SetActive(true);
			diceObjects[1].gameObject.SetActive(true);
			diceObjects[2].gameObject.SetActive(true);
			diceObjects[3].gameObject.SetActive(false);
			diceObjects[4].gameObject.SetActive(false);
			diceObjects[5].gameObject.SetActive(false);
		}
			break;
		case 3:
		{
			diceObjects[0].transform.position = topLeft;
			diceObjects[1].transform.position = topRight;
			diceObjects[2].transform.position = bottomLeft;
			diceObjects[3].transform.position = bottomRight;

			diceObjects[0].gameObject.SetActive(true);
			diceObjects[1].gameObject.SetActive(true);
			diceObjects[2].gameObject.SetActive(true);
			diceObjects[3].gameObject.SetActive(true);
			diceObjects[4].gameObject.SetActive(false);
			diceObjects[5].gameObject.SetActive(false);
		}
			break;
		case 4:
		{
			diceObjects[0].transform.position = topLeft;
			diceObjects[1].transform.position = topRight;
			diceObjects[2].transform.position = middle;
			diceObjects[3].transform.position = bottomLeft;
			diceObjects[4].transform.position = bottomRight;
			
			diceObjects[0].gameObject.SetActive(true);
			diceObjects[1].gameObject.SetActive(true);
			diceObjects[2].gameObject.SetActive(true);
			diceObjects[3].gameObject.SetActive(true);
			diceObjects[4].gameObject.SetActive(true);
			diceObjects[5].gameObject.SetActive(false);
		}
			break;
		case 5:
		{
			diceObjects[0].transform.position = topLeft;
			diceObjects[1].transform.position = topRight;
			diceObjects[2].transform.position = middleLeft;
			diceObjects[3].transform.position = middleRight;
			diceObjects[4].transform.position = bottomLeft;
			diceObjects[5].transform.position = bottomRight;
			
			diceObjects[0].gameObject.SetActive(true);
			diceObjects[1].gameObject.SetActive(true);
			diceObjects[2].gameObject.SetActive(true);
			diceObjects[3].gameObject.SetActive(true);
			diceObjects[4].gameObject.SetActive(true);
			diceObjects[5].gameObject.SetActive(true);
		}
			break;
		}

		// Set even when activatedToggle matches no case.
		diceAligned = true;
	}
}
