/*
 * Checks that a fresh boot lands on the home screen with its alert showing.
 */
using Xunit;

public class BootTests
{
	[Fact]
	public void BootShowsHomeWithTheAlert()
	{
		Harness.Boot();
		string screen = Harness.Screen();
		Assert.Contains("== Home ==", screen);
		Assert.Contains("[My Collection]", screen);
		Assert.Contains("New packs are out now!", screen);
	}
}
