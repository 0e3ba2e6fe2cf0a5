/*
 * Checks AudioManager's control of sound effects and the menu song through the running game: a
 * looping sound played twice, paused, resumed and stopped, the sfx option keeping a sound silent,
 * and the music option keeping the song paused. Sound states are read from AudioManager's private
 * static instances dictionary, keyed by the loaded SoundEffect.
 */
using System.Collections;
using System.Reflection;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using OCD;
using Xunit;

namespace OCD.Tests
{
	public class AudioTests
	{
		static SoundEffectInstance Instance(string name)
		{
			var instances = (IDictionary)typeof(AudioManager).GetField("instances", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			// The content manager gives back the cached SoundEffect for an asset name already
			// loaded, so this key finds the manager's entry.
			return (SoundEffectInstance)instances[GameHost.Game.Content.Load<SoundEffect>("Sounds/" + name)];
		}

		internal static SoundState State(string name)
		{
			// A sound that has no entry yet reads as Stopped.
			return Instance(name)?.State ?? SoundState.Stopped;
		}

		[Fact]
		public void SoundsPlayPauseAndStopAsTheOptionsSay()
		{
			GameHost.Game.RunOneFrame();
			AudioManager.PlayLoopingSound("laser");
			// The first instance is kept so that, after the second play and the stop, it can be
			// checked as well.
			SoundEffectInstance first = Instance("laser");
			AudioManager.PlayLoopingSound("laser");
			System.Threading.Thread.Sleep(400); // longer than the laser sound: it loops
			Assert.Equal(SoundState.Playing, State("laser"));
			AudioManager.PauseResumeSounds(false);
			Assert.Equal(SoundState.Paused, State("laser"));
			AudioManager.PauseResumeSounds(true);
			Assert.Equal(SoundState.Playing, State("laser"));
			AudioManager.StopSound("laser");
			Assert.Equal(SoundState.Stopped, State("laser"));
			Assert.Equal(SoundState.Stopped, first.State);

			SaveComponent.sfx = false;
			AudioManager.StopSounds();
			AudioManager.CoinSound();
			// The option is turned back on before the assert, so a failing assert does not leave
			// sfx off for later tests.
			SaveComponent.sfx = true;
			Assert.Equal(SoundState.Stopped, State("coin"));

			GameHost.RunUntil(() => MediaPlayer.State == MediaState.Playing);
			AudioManager.PauseResumeMenuSong(false);
			// With music off, resuming leaves the song paused; with it back on, the same call
			// resumes it.
			SaveComponent.music = false;
			AudioManager.PauseResumeMenuSong(true);
			Assert.Equal(MediaState.Paused, MediaPlayer.State);
			SaveComponent.music = true;
			AudioManager.PauseResumeMenuSong(true);
			Assert.Equal(MediaState.Playing, MediaPlayer.State);
		}
	}
}
