/*
 * One level of a stage, read from its text file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using nkast.Aether.Physics2D.Dynamics;

namespace OCD
{
	/// <summary>
	/// A grid of 64-pixel tiles read from Content/Levels/(index).txt (16 x 12), a character a cell:
	/// '.' nothing, '#' block, '-' platform, '\' '/' ramps rising left, right, 'L' 'l' shallow ramp
	/// rising left (top, bottom half), 'r' 'R' rising right (bottom, top half), '1' start, 'X' exit,
	/// 'C' coin, 'F' 'M' 'G' fall spikes 1-3 tiles wide, 'S' spike roof, 'E' enemy, 'W' 'w' wall
	/// enemy firing right, left, 'Z' buzzsaw, 'o' 'O' rotating saws, 'V' vertical saw, 'A' 'D' 'U'
	/// saws advancing left, right, up, 'B' bounce block, 'a'-'e' lasers of types 0-4, 'f'-'j' the
	/// same reversed.
	/// </summary>
	class Level
	{
		Tile[,] tiles;
		public Player Player;
		public World World;
		public GameplayScreen Screen;
		public List<Vector2> coins = new List<Vector2>();
		AnimationPlayer coinSprite;
		Point exit;
		public bool ReachedExit;

		public Level(GameplayScreen screen, World world, int levelIndex)
		{
			Screen = screen;
			World = world;
			coinSprite.PlayAnimation(new Animation(GlobalAssets.coinSheet, 0.08f, true, 8));
			string[] lines;
			using (StreamReader reader = new StreamReader(TitleContainer.OpenStream("Content/Levels/" + levelIndex + ".txt")))
				lines = reader.ReadToEnd().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
			tiles = new Tile[lines[0].Length, lines.Length];
			for (int y = 0; y < Height; y++)
				for (int x = 0; x < Width; x++)
					tiles[x, y] = LoadTile(lines[y][x], x, y);
		}

		public int Width { get { return tiles.GetLength(0); } }
		public int Height { get { return tiles.GetLength(1); } }

		Tile LoadTile(char tileType, int x, int y)
		{
			Rectangle bounds = GetBounds(x, y);
			Vector2 centre = bounds.Center.ToVector2();
			switch (tileType)
			{
				case '#':
					return new Tile(TileCollision.Impassable, Source(0), bounds, World);
				case '-':
					return new Tile(TileCollision.Platform, Source(1));
				case '1':
					Player = new Player(this, new Vector2(centre.X, bounds.Bottom));
					break;
				case 'X':
					exit = bounds.Center;
					return new Tile(TileCollision.Passable, Source(8));
				case 'C':
					coins.Add(centre);
					break;
				case char c when Hazard.Characters.IndexOf(c) >= 0:
					return Hazard.Place(this, c, bounds);
				default:
					int ramp = "\\/lLrR".IndexOf(tileType);
					if (ramp >= 0)
						return new Tile(rampKinds[ramp], Source(2 + ramp), World, bounds, 1);
					break;
			}
			return new Tile();
		}

		static readonly TileCollision[] rampKinds = { TileCollision.LeftRamp, TileCollision.RightRamp, TileCollision.RampShallowBottomLeft,
			TileCollision.RampShallowTopLeft, TileCollision.RampShallowBottomRight, TileCollision.RampShallowTopRight };

		static Rectangle Source(int index)
		{
			return new Rectangle(index * Tile.Width, 0, Tile.Width, Tile.Height);
		}

		public TileCollision GetCollision(int x, int y)
		{
			if (x < 0 || x >= Width)
				return TileCollision.Impassable;
			if (y < 0 || y >= Height)
				return TileCollision.Passable;
			return tiles[x, y].Collision;
		}

		public Rectangle GetBounds(int x, int y)
		{
			return new Rectangle(x * Tile.Width, y * Tile.Height, Tile.Width, Tile.Height);
		}

		public void Update(GameTime gameTime, AccelerometerState accelState)
		{
			Player.Update(gameTime, accelState);
			if (!Player.IsAlive || Player.IsExiting)
				return;
			Rectangle bounds = Player.BoundingRectangle;
			for (int i = coins.Count - 1; i >= 0; i--)
				if (new Circle(coins[i], 16).Intersects(bounds))
				{
					Screen.CoinCollected(coins[i]);
					coins.RemoveAt(i);
					AudioManager.CoinSound();
				}
			if (bounds.Top >= Height * Tile.Height)
				Player.OnKilled();
			else if (Player.IsOnGround && bounds.Contains(exit))
				Player.OnReachedExit();
		}

		public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
		{
			for (int y = 0; y < Height; y++)
				for (int x = 0; x < Width; x++)
					if (!tiles[x, y].Source.IsEmpty)
						spriteBatch.Draw(GlobalAssets.tileSheet, GetBounds(x, y), tiles[x, y].Source, Color.White);
			// One coin advances the shared animation; the others show the same frame.
			for (int i = 0; i < coins.Count; i++)
				coinSprite.Draw(gameTime, spriteBatch, coins[i], SpriteEffects.None, i > 0);
			Player.Draw(gameTime, spriteBatch);
		}

		public void Dispose()
		{
			foreach (Tile tile in tiles)
				tile.Dispose();
			World.Remove(Player.Body);
		}
	}
}
