/*
 * Describes a sprite-strip animation: one texture, how long each frame lasts, whether it loops and
 * how many frames there are. The longer overloads also take the size of one frame and, in the
 * eight-argument form, a source offset within the texture. Callers pick the constructor by how
 * much of that layout they know.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace OCD
{
	/// <summary>
	/// An animated texture.
	/// </summary>
	public class Animation
	{
		Texture2D texture;
		float frameTime;
		bool isLooping;
		int frameCount;
		int frameWidth;
		int frameHeight;
		/// <summary>
		/// Public; among the constructors, only the five-argument overload takes it.
		/// </summary>
		public string name;
		/// <summary>
		/// Public pixel offset pair; only the eight-argument constructor accepts these, together
		/// with an explicit frame width and height.
		/// </summary>
		public int sourceX, sourceY;
		
		public Animation(Texture2D texture, float frameTime, bool isLooping, int numFrames)
			: this(texture, frameTime, isLooping, texture.Width / numFrames, texture.Height, 0, 0, numFrames)
		{
		}

		public Animation(Texture2D texture, float frameTime, bool isLooping, int numFrames, string name)
			: this(texture, frameTime, isLooping, numFrames)
		{
			this.name = name;
		}

		public Animation(Texture2D texture, float frameTime, bool isLooping, int frameWidth, int frameHeight, int numFrames)
			: this(texture, frameTime, isLooping, frameWidth, frameHeight, 0, 0, numFrames)
		{
		}

		public Animation(Texture2D texture, float frameTime, bool isLooping, int frameWidth, int frameHeight, int sourceX, int sourceY, int numFrames)
		{
			this.texture = texture;
			this.frameTime = frameTime;
			this.isLooping = isLooping;
			this.frameWidth = frameWidth;
			this.frameHeight = frameHeight;
			this.sourceX = sourceX;
			this.sourceY = sourceY;
			frameCount = numFrames;
		}

		/// <summary>
		/// Gets the animation texture.
		/// </summary>
		public Texture2D Texture
		{
			get { return texture; }
		}

		/// <summary>
		/// Sets the amount of time that a frame lasts.
		/// </summary>
		public float FrameTime
		{
			get { return frameTime; }
			set { frameTime = value; }
		}

		/// <summary>
		/// Gets whether or not the animation loops.
		/// </summary>
		public bool IsLooping
		{
			get { return isLooping; }
		}

		/// <summary>
		/// Sets the number of frames in the animation.
		/// </summary>
		public int FrameCount
		{
			get { return frameCount; }
			set { frameCount = value; }
		}

		public int FrameWidth
		{
			get { return frameWidth; }
			set { frameWidth = value; }
		}

		public int FrameHeight
		{
			get { return frameHeight; }
			set { frameHeight = value; }
		}
	}
}
