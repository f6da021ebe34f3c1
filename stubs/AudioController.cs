// Stand-in for the asset-store AudioController, which no registry serves. It stands in for the speaker:
// it keeps which sounds are playing, and the host reads them from there.
using System.Collections.Generic;

public class AudioObject
{
	public string audioID;
	public float volume;
	public float pitch = 1;
}

public static class AudioController
{
	public static List<AudioObject> playing = new List<AudioObject> ();

	public static AudioObject Play (string audioID, float volume, float delay, float startTime)
	{
		AudioObject sound = new AudioObject ();
		sound.audioID = audioID;
		sound.volume = volume;
		playing.Add (sound);
		return sound;
	}

	public static void Stop (string audioID)
	{
		playing.RemoveAll (delegate(AudioObject sound) {
			return sound.audioID == audioID;
		});
	}
}
