/*
 * Scene-surviving singleton that stops its object's audio source when asked.
 */
namespace Calretro.Game.Music
{
	using Singleton;
	using UnityEngine;

	public class MusicManager : SingleDontDestroy<MusicManager>
	{
		public void OnLevelMusicEnd()
		{
			GetComponent<AudioSource>().Stop();
		}
	}
}
