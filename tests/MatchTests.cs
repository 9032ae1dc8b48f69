using UnityEngine;
using Xunit;

public class MatchTests : GameTest
{
	[Fact]
	public void CountdownsEndWithShootingOn ()
	{
		StartShooting ();
		Assert.True (NetworkTimers_zenritro.shootingActivated);
		Assert.False (PhotonNetwork.room.IsOpen);
	}
}
