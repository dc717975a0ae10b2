/*
 * Boots the host without the base class and samples the loading screen over time. The samples show
 * a tip and changing dots early, then a rising progress bar, then the main scene with the lobby
 * title.
 */
using Xunit;

public class LoadingTests
{
	[Fact]
	public void LoadingShowsATipDotsAndProgressThenTheMainScene()
	{
		Host.Boot();
		Host.Wait(1);
		Assert.StartsWith("温馨提示:", Host.Find("LoadingUI/Toast_Label").GetComponent<UILabel>().text);
		string dots = Host.Find("LoadingUI/Point_Label").GetComponent<UILabel>().text;
		Assert.StartsWith(".", dots);
		float early = Host.Find("LoadingUI/ProgressBar").GetComponent<UIProgressBar>().value;
		Host.Wait(0.6f);
		Assert.NotEqual(dots, Host.Find("LoadingUI/Point_Label").GetComponent<UILabel>().text);
		Host.Wait(4.4f);
		Assert.True(Host.Find("LoadingUI/ProgressBar").GetComponent<UIProgressBar>().value > early);
		// At 6 s InitGame does not exist yet; by 12 s the loading screen is gone and the factory
		// holds InitGame's object.
		Assert.Null(UnityEngine.GameObject.Find("InitGame"));
		Host.Wait(6);
		Assert.Null(UnityEngine.GameObject.Find("LoadingUI"));
		Assert.Same(InitGame.instance.gameObject, GameFactory.GetInstance().initGameObj);
		Assert.Contains("Title_Bg", Host.Run("show HomePageUI/Room/Title_Bg"));
	}
}
