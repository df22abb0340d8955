/*
 * Builds the example scene, feeds it newline-separated commands while capturing everything it
 * writes to the console, and finds scene objects by name so tests can assert on them.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The example's scene, driven by its commands, with what the app prints read back.</summary>
static class App
{
	public static void Start() => Example.Build();

	public static string Run(string commands)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			Example.Run(new StringReader(commands));
		}
		finally
		{
			// Restored in finally so a command that throws still leaves later tests writing to the
			// real console.
			Console.SetOut(console);
		}
		return output.ToString();
	}

	public static T Get<T>(string name) where T : class => GameObject.Find(name)?.GetComponent<T>();

	public static float X(string name) => GameObject.Find(name).transform.localPosition.x;

	public static float Y(string name) => GameObject.Find(name).transform.localPosition.y;

	public static bool Shown(string name) => GameObject.Find(name) != null;
}
