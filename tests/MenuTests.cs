using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void OpeningTheMenuSetsUpStoreDataAndShowsTheFirstCharacter ()
	{
		Assert.Equal (100, Cash);
		Assert.Equal ("00000000000000000000", PlayerPrefs.GetString (Storemanager.Allgunsstauts));
		Assert.Equal ("Character1", CharacterOutfits.Currentcharacteroutfirref.name);
		Assert.False (NetworkManagerCustom.mee.loadingObj.activeSelf);
	}
}
