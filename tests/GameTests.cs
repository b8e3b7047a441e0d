using System.Reflection;
using UnityEngine;
using Xunit;

public class GameTests
{
	[Fact]
	public void DieReadsTheFaceThatIsUp()
	{
		Die_d6 die = new GameObject("d1").AddComponent<Die_d6>();
		(float x, float z, int face)[] turns = { (0, 0, 1), (-90, 0, 2), (0, 90, 3), (0, -90, 4), (90, 0, 5), (180, 0, 6) };

		foreach((float x, float z, int face) in turns)
		{
			die.transform.rotation = Quaternion.Euler(x, 0, z);
			die.GetType().GetMethod("Update", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(die, null);
			Assert.Equal(face, die.value);
		}
	}
}
