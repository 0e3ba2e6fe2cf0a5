using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using Microsoft.Xna.Framework;
using OCD;
using Xunit;

namespace OCD.Tests
{
	public class ScreenManagerTests
	{
		[Fact]
		public void StartingShowsTheSplashThenTheMainMenu()
		{
			GameHost.Show(new SplashScreen());
			Assert.IsType<SplashScreen>(GameHost.Screens.GetScreens().Single());
			GameHost.RunUntil(() => GameHost.Screens.GetScreens().Any(s => s is MainMenuScreen));
			GameHost.RunUntil(() => GameHost.Screens.GetScreens().Length == 1);
			Assert.IsType<MainMenuScreen>(GameHost.Screens.GetScreens().Single());
		}
	}
}
