using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh engine with the host's scenes registered, and drives the game with
/// the host's own commands. The game's log is kept for the assertions.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		Engine.Reset();
		UnityEngine.Random.InitState(7);
		GameData.startTime = 0;
		GameData.vipBonus = 1;
		JInApp.reportsPurchase = false;
		JAdController.IsAdsdisable = false;
		BigAd2017.noOfClickDone = 0;
		Menu.countSBig = 0;
		BigAd2017.showInvalid = false;
		Menu.dealShowCount = 0;
		GameData.currentMode = 1;
		Console.SetOut(log);
		Scenes.Register();
		JAds.JAllIDS.urlxml = ServeXml("");
	}

	/// <summary>A fresh engine and log within a test, as if the program started again.</summary>
	protected void Restart()
	{
		Engine.Reset();
		Scenes.Register();
		Forget();
	}

	/// <summary>
	/// Writes the bundled ads XML, with the pictures and the text changed ("OLD>NEW", several
	/// joined by '|'), to a folder of its own, and gives back its file:// URL. Pictures are read
	/// from that folder, so no test goes to the network.
	/// </summary>
	protected string ServeXml(string change, params string[] pictures)
	{
		string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		foreach (string picture in pictures) File.WriteAllBytes(Path.Combine(dir, picture), new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' });
		string xml = Scenes.BundledXml().Replace("imgUrl=\"\"", "imgUrl=\"" + new Uri(dir + "/") + "\"");
		foreach (string c in change.Split('|', StringSplitOptions.RemoveEmptyEntries)) xml = xml.Replace(c.Split('>', 2)[0], c.Split('>', 2)[1]);
		File.WriteAllText(Path.Combine(dir, "ads.xml"), xml);
		return new Uri(Path.Combine(dir, "ads.xml")).ToString();
	}

	public void Dispose() { Console.SetOut(console); }

	/// <summary>Starts the program at Splash with the ads object, then loads the given scene.</summary>
	protected void Start(string scene)
	{
		Engine.LoadNow("Splash");
		Do("wait 2.5");
		if (scene != "Splash") Engine.LoadNow(scene);
		Do("wait 0.1");
	}

	/// <summary>Runs host command lines; none may fail.</summary>
	protected void Do(params string[] lines)
	{
		foreach (string line in lines) Assert.Null(Program.Execute(line));
	}

	protected string Log { get { return log.ToString(); } }
	protected int Count(string text) { return Log.Split(text).Length - 1; }
	protected void Forget() { log.GetStringBuilder().Clear(); }
	protected static GameObject Obj(string path) { return Program.Find(path); }
	protected static string Text(string path) { return Obj(path).GetComponent<Text>().text; }
	protected static string Scene { get { return SceneManager.GetActiveScene().name; } }
	protected static int Coins { get { return GameData.GetCoins(); } }
	protected static bool Shown(string path) { GameObject g = Obj(path); return g.activeInHierarchy && g.transform.localScale.x != 0; }
	protected static string PopUpTitle { get { return Text("PopUpManager/titleTxt"); } }
	protected static string PopUpMessage { get { return Text("PopUpManager/destMTxt"); } }
	protected void NoExceptions() { Assert.DoesNotContain("Exception", Log); }
}
