/*
 * Runs Program.Main and pulls the decimal numbers from each of its eight output lines. It checks
 * that the second number rises by over 3, the third exceeds 1.5 and ends at 1, and the fifth stays
 * within 0.5 of the second.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class StartTests
{
	[Fact]
	public void TheExampleWalksAndJumpsTheRobotWithTheCameraFollowing()
	{
		Scene.New();
		var lines = Scene.Log(Program.Main).Trim().Split('\n');
		var numbers = lines.Select(l => Regex.Matches(l, @"-?\d+\.\d+").Select(m => float.Parse(m.Value)).ToArray()).ToArray();
		Assert.Equal(8, lines.Length);
		Assert.True(numbers[3][1] > numbers[0][1] + 3);
		Assert.Contains(numbers, n => n[2] > 1.5f);
		Assert.Equal(1, numbers.Last()[2], 2);
		Assert.All(numbers, n => Assert.InRange(n[4] - n[1], -0.5f, 0.5f));
	}
}
