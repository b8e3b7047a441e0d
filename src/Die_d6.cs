using UnityEngine;

public class Die_d6 : MonoBehaviour
{
	//face up: +y 1, -y 6, +z 2, -z 5, +x 3, -x 4
	public int value;

	// Update is called once per frame
	void Update ()
	{
		// World up in the die's own axes; the axis nearest to it names the face.
		Vector3 up = Quaternion.Inverse(transform.rotation) * Vector3.up;
		float x = Mathf.Abs(up.x);
		float y = Mathf.Abs(up.y);
		float z = Mathf.Abs(up.z);

		if(y >= x && y >= z)
		{
			value = up.y > 0 ? 1 : 6;
		}
		else if(z >= x)
		{
			value = up.z > 0 ? 2 : 5;
		}
		else
		{
			value = up.x > 0 ? 3 : 4;
		}
	}
}
