using System.Linq;
using UnityEngine;
using Xunit;

public class StartupTests : GameTest
{
	[Fact]
	public void RemoteSettingsAreParsedAndHandedOn()
	{
		string server = Scenes.Serve();
		GameObject app = null;
		StandIn.Scene(() => app = Scenes.LoadAdsApp(server));
		StandIn.Play(0.5f);
		var policy = app.GetComponent<LoadRemotePolicy>();
		Assert.Equal((2, 3, 1), (policy.caseToUse, policy.loadTime, policy.showTime));
		Assert.Equal(LoadRemotePolicy.ParentsControl.On, policy.BtPrivacyShow);
		Assert.Equal("com.example.image", app.GetComponent<LoadXmlImage>().GooglePlayId);
		Assert.StartsWith("com.example.promo0,", AppInAppGetter.GetGame_ZoneAC().GetLink());
		Assert.Null(app.GetComponent<LoadXmlImage>().mySpriteEnd);
		StandIn.Play(3f);
		Assert.Equal("com.example.imageend", app.GetComponent<LoadXmlImage>().GooglePlayIdEnd);
		Assert.Equal("com.example.promoend", AppInAppGetter.GetGame_ZoneACEnd().GetLink());
	}
}
