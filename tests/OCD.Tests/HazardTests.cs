using System.Linq;
using Xunit;

namespace OCD.Tests
{
	public class HazardTests
	{
		/// <summary>Plays a floor with the player at row 10 column 1, and cells "row,column,char".</summary>
		static GameplayScreen Play(string cells)
		{
			char[][] rows = Enumerable.Range(0, 12).Select(y => new string(y == 11 ? '#' : '.', 16).ToCharArray()).ToArray();
			rows[10][1] = '1';
			foreach (string[] cell in cells.Split(' ').Select(c => c.Split(',')))
				rows[int.Parse(cell[0])][int.Parse(cell[1])] = cell[2][0];
			return GameplayTests.Play(100, rows.Select(r => new string(r)).ToArray());
		}

		/// <summary>Runs frames until the player dies; true if it died.</summary>
		static bool Step(GameplayScreen screen, int frames)
		{
			for (int i = 0; i < frames && screen.level.Player.IsAlive; i++)
				screen.Update(GameplayTests.Frame, false, false);
			return !screen.level.Player.IsAlive;
		}

		[Theory]
		[InlineData("2,1,F", true)] // a fall spike above the player drops
		[InlineData("2,8,F", false)] // ... one not above stays
		[InlineData("2,1,e", true)] // a laser beam down through the player
		[InlineData("2,1,e 5,1,#", false)] // ... cut short by a tile
		[InlineData("10,4,E", true)]
		[InlineData("10,5,w", true)] // a bullet
		[InlineData("6,1,V", true)]
		public void AHazardKillsThePlayerItMeets(string cells, bool dies)
		{
			Assert.Equal(dies, Step(Play(cells), 200));
		}

		[Fact]
		public void NoHazardKillsThePlayerLeavingByTheExit()
		{
			GameplayScreen screen = Play("2,1,F");
			screen.level.Player.OnReachedExit();
			Assert.False(Step(screen, 40));
		}

		[Fact]
		public void AKillBloodiesTheSawAndSplatsBloodThatFades()
		{
			GameplayScreen screen = Play("9,4,A");
			AdvancingBuzzsaw saw = screen.advancingBuzzsaws[0];
			Assert.True(Step(screen, 200));
			Assert.Equal(1, saw.bloodLevel);
			Assert.True(screen.bloodSplats[0].ActiveParticlesCount > 0);
			GameHost.RunUntil(() => screen.bloodSplats[0].ActiveParticlesCount == 0);
		}

		[Fact]
		public void ABounceBlockLaunchesThePlayerStandingOnIt()
		{
			GameplayScreen screen = Play("11,1,B");
			float highest = float.MaxValue;
			for (int i = 0; i < 60; i++, screen.Update(GameplayTests.Frame, false, false))
				highest = System.Math.Min(highest, screen.level.Player.Position.Y);
			// Standing on the block, the feet are at the floor's top (row 11).
			Assert.True(highest < 7 * Tile.Height);
		}
	}
}
