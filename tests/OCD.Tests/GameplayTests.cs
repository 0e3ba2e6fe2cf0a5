using System;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using OCD;
using Xunit;

namespace OCD.Tests
{
	public class GameplayTests
	{
		static GameplayScreen Play(int levelIndex)
		{
			GameplayScreen screen = new GameplayScreen(levelIndex);
			GameHost.Show(screen);
			GameHost.Game.RunOneFrame();
			return screen;
		}

		/// <summary>Steps the level frames times at 60 a second with the device tilted by tilt (Y).</summary>
		static void Step(GameplayScreen screen, float tilt, int frames, bool jump = false)
		{
			for (int i = 0; i < frames; i++)
			{
				if (jump)
					screen.level.Player.Jump();
				screen.level.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(1 / 60.0)), new AccelerometerState(new Vector3(0, tilt, -1), true));
			}
		}

		[Theory]
		[InlineData(".........#######", ".1.......#######", -0.5f, false, 560, 704)] // Impassable: a wall stops the run
		[InlineData("................", ".1..............", 0f, true, 96, 512)] // Platform (row 8): jumped through from below, stood on
		[InlineData("................", ".1..../#########", -0.5f, false, 1008, 640)] // RightRamp
		[InlineData("................", "#########\\....1.", 0.5f, false, 16, 640)] // LeftRamp
		[InlineData("................", ".1..rR##########", -0.5f, false, 1008, 640)] // RampShallowBottomRight, RampShallowTopRight
		[InlineData("................", "##########Ll..1.", 0.5f, false, 16, 640)] // RampShallowTopLeft, RampShallowBottomLeft
		public void EachTileKindStopsOrCarriesThePlayer(string row9, string row10, float tilt, bool jump, float x, float y)
		{
			string[] rows = Enumerable.Repeat(new string('.', 16), 12).ToArray();
			rows[8] = jump ? new string('-', 16) : rows[8];
			rows[9] = row9;
			rows[10] = row10;
			rows[11] = new string('#', 16);
			int index = 100 + Math.Abs((row9 + row10).GetHashCode() % 1000);
			File.WriteAllLines(Path.Combine(AppContext.BaseDirectory, "Content", "Levels", index + ".txt"), rows);
			GameplayScreen screen = Play(index);
			Step(screen, tilt, 40, jump);
			Step(screen, tilt, 260);
			Player player = screen.level.Player;
			Assert.InRange(player.Position.X, x - 1, x + 1);
			Assert.Equal(y, player.Position.Y);
			Assert.True(player.IsOnGround);
		}
	}
}
