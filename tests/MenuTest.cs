using System;
using System.IO;
using Soomla.Store;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// The engine and the services keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a new install: the example's menu scene, built and run through its first
/// frames, with what it logs captured.
/// </summary>
public abstract class MenuTest : IDisposable {
	protected readonly GameObject scene;
	private readonly StringWriter log = new StringWriter();
	private readonly TextWriter console = Console.Out;

	protected MenuTest(){
		Engine.Reset();
		Advertisement.Reset();
		SoomlaStore.Reset();
		Console.SetOut(log);
		scene = MenuScene.Build();
		Seconds(0.1f);
	}

	public void Dispose(){
		Console.SetOut(console);
	}

	protected string Log {
		get { return log.ToString(); }
	}

	protected GameObject Find(string name, string inside = null){
		return MenuScene.Find(inside == null ? scene : Find(inside), name);
	}

	protected T Open<T>(string panel) where T : Component {
		Find(panel).SetActive(true);
		Seconds(0.1f);
		return Find(panel).GetComponent<T>();
	}

	protected string TextOf(string name, string inside = null){
		return Find(name, inside).GetComponent<Text>().text;
	}

	protected static void Seconds(float seconds){
		for (float time = 0; time < seconds; time += Time.deltaTime) {
			Engine.RunFrame();
		}
	}
}
