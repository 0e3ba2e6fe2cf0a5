/*
 * Tests that SaveComponent's static stage times, achievements, sound option and subject number
 * survive a save and a fresh Initialize, and that a saved stage time earns one reported
 * achievement. Each test changes shared static state and the save file, so Dispose puts the
 * defaults back and stores them before the next test runs.
 */
using System;
using System.IO.IsolatedStorage;
using GameKit;
using OCD;
using Xunit;

namespace OCD.Tests
{
	public class SaveTests : IDisposable
	{
		static void Defaults()
		{
			// Replacing the arrays clears all eight slots, so values from one test cannot carry
			// into the next.
			SaveComponent.stageTimes = new float[8];
			SaveComponent.achievements = new bool[8];
			SaveComponent.sfx = true;
			SaveComponent.subjectNumber = 0;
		}

		public void Dispose()
		{
			Defaults();
			// Only the cleared achievements are written back here, so an achievement earned in one
			// test is not stored for the next.
			SaveComponent.SaveAchievements();
		}

		[Fact]
		public void FirstStartWritesTheFileAndSavedValuesComeBack()
		{
			using (var storage = IsolatedStorageFile.GetUserStoreForApplication())
			{
				// Deleting the file first means the assertion below proves Initialize creates it.
				storage.DeleteFile("save.xml");
				SaveComponent.Initialize(GameHost.Game);
				Assert.True(storage.FileExists("save.xml"));
			}
			SaveComponent.stageTimes[2] = 41.25f;
			SaveComponent.SaveStageTimes();
			SaveComponent.sfx = false;
			SaveComponent.SaveSoundOptions();
			SaveComponent.subjectNumber = 12;
			SaveComponent.SaveSubjectNumber();
			// Clearing memory means the values checked below can only have come back from storage.
			Defaults();

			SaveComponent.Initialize(GameHost.Game);
			Assert.Equal(41.25f, SaveComponent.stageTimes[2]);
			Assert.False(SaveComponent.sfx);
			Assert.Equal(12, SaveComponent.subjectNumber);
			// Only stage index 2 has a time, so only achievement 2 is set: a nonzero time earns
			// the achievement with the same index.
			Assert.True(SaveComponent.achievements[2] && !SaveComponent.achievements[1]);
		}

		[Fact]
		public void AStageSavedEarnsItsAchievementReportedOnce()
		{
			SaveComponent.stageTimes[5] = 30f;
			SaveComponent.SaveStageTimes();
			GameHost.Screens.CheckAchievements();
			// The second check must not report the same achievement again.
			GameHost.Screens.CheckAchievements();
			GKAchievement[] reported = null;
			GKAchievement.LoadAchievements((loaded, error) => reported = loaded);
			// The assertion relies on the callback having run by now; stage index 5 maps to the
			// identifier stage6.
			Assert.Single(reported, a => a.Identifier == "stage6");
		}
	}
}
