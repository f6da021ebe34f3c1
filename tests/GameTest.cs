/*
 * Base class for the xUnit test classes. Its constructor points Application.persistentDataPath at
 * a fresh temp folder and clears the list of playing sounds, and Dispose deletes that folder.
 * Helpers start scenes through Program, run commands that must succeed, and count playing sounds
 * by id. Parallel runs are off because both of these are static state.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts scenes through the example's host, with a save folder of its own.
public abstract class GameTest : IDisposable
{
	protected GameTest ()
	{
		// A new Guid per test keeps one test's saves from reaching another.
		Application.persistentDataPath = Path.Combine (Path.GetTempPath (), "roadgame-tests", Guid.NewGuid ().ToString ());
		// Sounds left over from an earlier test would skew the Played counts.
		AudioController.playing.Clear ();
	}

	public void Dispose ()
	{
		if (Directory.Exists (Application.persistentDataPath))
			Directory.Delete (Application.persistentDataPath, true);
	}

	protected static Main Game {
		get { return Main.GetSingle (); }
	}

	protected static void Start (params string[] args)
	{
		Program.Start (args);
	}

	protected static void Do (string command)
	{
		// The command text is the assertion message, so a failing step names itself.
		Assert.True (Program.Command (command), command);
	}

	protected static GameObject Find (string name)
	{
		return GameObject.Find (name);
	}

	protected static int Played (string id)
	{
		int n = 0;
		// Counts every matching entry, so a sound started three times gives 3.
		foreach (AudioObject sound in AudioController.playing)
			if (sound.audioID == id)
				n++;
		return n;
	}
}
