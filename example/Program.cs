// Does Unity's part: builds the two scenes in code, runs frames from what is typed, prints what the screen shows.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Program
{
	static GameObject floor, ball, camera; //null in the main menu

	/// <summary>
	/// Each typed line may run several frames and then prints one screen line.
	/// </summary>
	public static void Main ()
	{
		SceneManager.builder = Load;
		// The flag is static and may be left set by an earlier run in the same process, so it is
		// cleared before the first scene loads.
		Application.quit = false;
		Load (0);
		string line;
		while ((line = Console.ReadLine ()) != null)
		{
			var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			// A leading number sets the frame count, otherwise one frame runs: "50 up" runs 50
			// frames with Vertical at 1, and "play" runs one.
			var frames = int.TryParse (words.FirstOrDefault (), out int n) ? n : 1;
			// Scene commands go through the first active object holding the script, so they do
			// nothing when no such object is active.
			if (words.Contains ("play"))
				Active<SceneControl> ().FirstOrDefault ()?.ChangeToScene (1);
			if (words.Contains ("menu"))
				Active<SceneControl> ().FirstOrDefault ()?.ChangeToScene (0);
			if (words.Contains ("quit"))
				Active<ExitGame> ().FirstOrDefault ()?.QuitGame ();
			if (Application.quit)
				return;
			Input.axes["Vertical"] = (words.Contains ("up") ? 1 : 0) - (words.Contains ("down") ? 1 : 0);
			Input.axes["Horizontal"] = (words.Contains ("right") ? 1 : 0) - (words.Contains ("left") ? 1 : 0);
			Input.down.Clear ();
			foreach (var word in words)
				if (Enum.TryParse (word, true, out KeyCode key)) //space, p, g and z
					Input.down.Add (key);
			// Step runs after FixedUpdate, so forces added there move the ball in the same frame.
			for (int i = 0; i < frames; i++)
			{
				Send ("FixedUpdate");
				if (ball != null)
					Step ();
				Send ("Update");
				Send ("LateUpdate");
				Input.down.Clear (); //pressed down in the first frame only
			}
			Console.WriteLine (Screen ());
		}
	}

	static void Load (int index) //drops the old scene's objects, builds the new one and starts it
	{
		GameObject.scene.Clear ();
		floor = ball = camera = null;
		if (index == 0)
		{
			var menu = new GameObject ();
			menu.AddComponent<MenuScore> ().hiscore = Label ();
			menu.AddComponent<SceneControl> ();
			menu.AddComponent<ExitGame> ();
		}
		else
		{
			floor = new GameObject { tag = "Solid" };
			ball = new GameObject ();
			ball.transform.position = new Vector3 (0, 0.5f, 0);
			ball.AddComponent<Rigidbody> ();
			var player = ball.AddComponent<PlayerController> ();
			player.speed = 10;
			player.countText = Label ();
			player.deathText = Label ();
			player.hiscoreText = Label ();
			player.menu = new GameObject (); //the death menu's buttons
			player.menu.AddComponent<SceneControl> ();
			player.menu.AddComponent<ExitGame> ();
			camera = new GameObject ();
			camera.transform.position = new Vector3 (0, 10, -10);
			camera.AddComponent<CameraController> ().player = ball;
			for (int z = 4; z <= 12; z += 4)
			{
				var pickUp = new GameObject { tag = "Pick Up" };
				pickUp.transform.position = new Vector3 (0, 0.5f, z);
				pickUp.AddComponent<Collider> ();
				pickUp.AddComponent<Rotator> ();
			}
		}
		// Start goes out only after every object is built and its fields are set, so scripts
		// already see their labels and references.
		Send ("Start");
	}

	static Text Label () => new GameObject ().AddComponent<Text> ();

	static T[] Active<T> () where T : class => GameObject.scene.Where (o => o.activeSelf).Select (o => o.GetComponent<T> ()).Where (c => c != null).ToArray ();

	static void Send (string message)
	{
		foreach (var o in GameObject.scene.Where (o => o.activeSelf))
			o.SendMessage (message);
	}

	static void Step () //gravity, the floor and the pick ups' triggers
	{
		var rb = ball.GetComponent<Rigidbody> ();
		var old = ball.transform.position;
		// Each step is a plain Euler step. For a resting ball, velocity.y drops to -0.1962 and p.y
		// to about 0.496, which the floor check then sets back to 0.5.
		rb.velocity.y -= 9.81f * Time.deltaTime;
		var p = old + rb.velocity * Time.deltaTime;
		// The floor is the box x -5..5, z -5..25, and the ball lands only when crossing down
		// through y 0.5, so outside the box it keeps falling.
		if (p.x >= -5 && p.x <= 5 && p.z >= -5 && p.z <= 25 && p.y < 0.5f && old.y >= 0.5f)
		{
			// A ball already resting at 0.5 gets no new collision each frame; only one arriving
			// from above does.
			if (old.y > 0.5f)
				ball.SendMessage ("OnCollisionEnter", new Collision { gameObject = floor });
			p.y = 0.5f;
			rb.velocity.y = 0;
		}
		ball.transform.position = p;
		foreach (var c in Active<Collider> ())
		{
			var d = c.transform.position - p;
			// This compares the squared distance with 1, so the message repeats every step while
			// the ball stays within 1 of an active pick up.
			if (d.x * d.x + d.y * d.y + d.z * d.z < 1)
				ball.SendMessage ("OnTriggerEnter", c);
		}
	}

	static string Screen ()
	{
		// Empty labels are left out of the screen line.
		var shown = Active<Text> ().Select (t => t.text).Where (t => t != "").ToList ();
		if (ball != null)
		{
			shown.Add ("ball " + Show (ball.transform.position));
			shown.Add ("camera " + Show (camera.transform.position));
			shown.Add ("pick ups " + Active<Rotator> ().Length);
		}
		return string.Join (" | ", shown);
	}

	static string Show (Vector3 v) => $"({v.x:F1}, {v.y:F1}, {v.z:F1})";
}
