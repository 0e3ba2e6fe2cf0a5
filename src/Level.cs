/*
 * One level of a stage, read from its text file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using nkast.Aether.Physics2D.Dynamics;

namespace OCD
{
	/// <summary>
	/// A grid of 64-pixel tiles read from Content/Levels/(index).txt (16 x 12 characters), one
	/// character a cell:
	/// '.' nothing (Passable)
	/// '#' block (Impassable)
	/// '-' platform, passable from below (Platform)
	/// '\' ramp rising to the left (LeftRamp), '/' ramp rising to the right (RightRamp)
	/// 'L' 'l' shallow ramp rising to the left: top then bottom half (RampShallowTopLeft,
	///     RampShallowBottomLeft)
	/// 'r' 'R' shallow ramp rising to the right: bottom then top half (RampShallowBottomRight,
	///     RampShallowTopRight)
	/// '1' the player's start, 'X' the exit, 'C' a coin
	/// Hazards (Hazard.Place): 'F' 'M' 'G' FallSpike, Med (2 tiles wide), Long (3 wide), 'S' SpikeRoof,
	/// 'E' Enemy, 'W' 'w' WallEnemy firing right, left, 'Z' Buzzsaw, 'o' 'O' RotatingBuzzsaw(Large),
	/// 'V' VerticalBuzzsaw, 'A' 'D' 'U' AdvancingBuzzsaw, Right, Up, 'B' BounceBlock, 'a'-'e'
	/// RaycastLaser types 0-4 (see its Update), 'f'-'j' the same reversed
	/// </summary>
	class Level
	{
		Tile[,] tiles;
		public Player Player;
		public World World;
		public ContentManager Content;
		/// <summary>
		/// The screen playing this level, whose lists hold the level's hazards.
		/// </summary>
		public GameplayScreen Screen;
		public List<Vector2> coins = new List<Vector2>();
		AnimationPlayer coinSprite;
		Point exit;
		public bool ReachedExit;

		public Level(GameplayScreen screen, World world, ContentManager content, int levelIndex)
		{
			Screen = screen;
			World = world;
			Content = content;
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
			Vector2 centre = bounds.Location.ToVector2() + Tile.Size / 2;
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

		/// <summary>
		/// Beyond the left and right edges is wall; above and below is open.
		/// </summary>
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

		/// <summary>
		/// The player dies below the level and leaves by the exit once standing on it.
		/// </summary>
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

		/// <summary>
		/// Takes the level's bodies out of the World before another level is loaded.
		/// </summary>
		public void Dispose()
		{
			foreach (Tile tile in tiles)
				tile.Dispose();
			World.Remove(Player.Body);
		}
	}
}
