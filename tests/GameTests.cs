/*
 * Runs Program.Main on typed input through Console and checks the printed screen lines, or sends
 * messages to scene objects directly. PlayerPrefs and other static engine state outlive each run,
 * so tests that check the high score set it first.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
	static string[] Run (string input) //types the lines and returns the screen lines
	{
		var output = new StringWriter ();
		Console.SetIn (new StringReader (input));
		Console.SetOut (output);
		Program.Main ();
		return output.ToString ().Split ('\n', StringSplitOptions.RemoveEmptyEntries);
	}

	[Fact]
	public void RollingScoresAndTheCameraFollows ()
	{
		// After 50 frames the camera sits at the ball plus (0, 9.5, -10), the offset it started
		// with, and the pick up at z 4 is gone.
		Assert.Equal ("Score: 5 | ball (0.0, 0.5, 5.1) | camera (0.0, 10.0, -4.9) | pick ups 2", Run ("play\n50 up")[1]);
	}

	[Fact]
	public void JumpsOnlyFromTheFloor ()
	{
		// The second burst of space comes while the ball is still rising, so it climbs to 1.1
		// instead of jumping again; each later press follows a landing.
		var lines = Run ("play\n5 space\n5 space\n100\n5 space\n100").Select (l => l.Split (" | ")[1]);
		Assert.Equal (new[] { "ball (0.0, 0.5, 0.0)", "ball (0.0, 0.7, 0.0)", "ball (0.0, 1.1, 0.0)", "ball (0.0, 0.5, 0.0)", "ball (0.0, 0.7, 0.0)", "ball (0.0, 0.5, 0.0)" }, lines);
		var ball = GameObject.scene.First (o => o.GetComponent<PlayerController> () != null);
		Input.down.Add (KeyCode.Space); //pressed in a frame with no physics step
		ball.SendMessage ("Update");
		Input.down.Clear ();
		// Velocity rises only if the press seen in Update was kept for FixedUpdate, since the key
		// is no longer down by then.
		ball.SendMessage ("FixedUpdate");
		Assert.True (ball.GetComponent<Rigidbody> ().velocity.y > 0);
	}

	[Fact]
	public void PickUpsVanishWhenTouched ()
	{
		Assert.Equal ("Score: 10 | ball (0.0, 0.5, 9.9) | camera (0.0, 10.0, -0.1) | pick ups 1", Run ("play\n70 up")[1]);
	}

	[Fact]
	public void PickUpsSpin ()
	{
		// The play line runs one frame and 9 more follow, so the ten frames give 0.3, 0.6 and 0.9
		// per frame.
		Run ("play\n9");
		var angles = GameObject.scene.First (o => o.CompareTag ("Pick Up")).transform.eulerAngles;
		Assert.Equal ((3, 6, 9), (Math.Round (angles.x, 3), Math.Round (angles.y, 3), Math.Round (angles.z, 3)));
	}

	[Fact]
	public void DyingSavesOnlyAHigherScore ()
	{
		PlayerPrefs.SetInt ("hiscore", 0);
		var lines = Run ("play\n300 up\n50\nplay\n300 left\n50").Select (l => l.Split (" | ball")[0]);
		// The second death scores 1, under the saved 69, so no new high score shows and 69 stays
		// stored.
		Assert.Equal (new[] { "Score: 1", "HIGH SCORE!!! | You Died! New High Score: 69 | Hiscore:69", "HIGH SCORE!!! | You Died! New High Score: 69 | Hiscore:69", "Score: 1", "You Died! Score: 1", "You Died! Score: 1" }, lines);
		Assert.Equal (69, PlayerPrefs.GetInt ("hiscore"));
	}

	[Fact]
	public void MenuShowsAndResetsTheHighScore ()
	{
		PlayerPrefs.SetInt ("hiscore", 7);
		Assert.Equal (new[] { "High Score Is: 7", "High Score Is: &e0" }, Run ("p g\np g z"));
		Assert.Equal (0, PlayerPrefs.GetInt ("hiscore"));
	}

	[Fact]
	public void ButtonsWorkOnlyWhenShown ()
	{
		PlayerPrefs.SetInt ("hiscore", 1000);
		// The second play comes while the ball is alive and does nothing. Quit prints nothing and
		// ends the run, so the last play is never read.
		var lines = Run ("play\n50 up\nplay\n300 left\nplay\n300 left\nmenu\nquit\nplay");
		Assert.EndsWith ("pick ups 2", lines[2]);
		Assert.StartsWith ("Score: 1 | ball (0.0, 0.5, 0.0) | camera (0.0, 10.0, -10.0) | pick ups 3", lines[4]);
		Assert.Equal ("High Score Is: 1000", lines.Last ());
		Assert.Equal (7, lines.Length);
	}

	[Fact]
	public void ScoreTrackerKeepsAHigherSavedHighScore ()
	{
		PlayerPrefs.SetInt ("hiscore", 40);
		var player = new GameObject { tag = "player" };
		player.AddComponent<Rigidbody> ();
		var tracker = player.AddComponent<ScoreTracker> ();
		tracker.scoreText = new GameObject ().AddComponent<Text> ();
		tracker.hiscoreText = new GameObject ().AddComponent<Text> ();
		player.SendMessage ("Start");
		void At (float y, float z) //moves the player and sends Update
		{
			player.transform.position = new Vector3 (0, y, z);
			player.SendMessage ("Update");
		}
		At (0.5f, 9);
		Assert.Equal (("Score: 10", 40), (tracker.scoreText.text, PlayerPrefs.GetInt ("hiscore")));
		At (0.5f, 50);
		Assert.Equal (("Hiscore:51", 51), (tracker.hiscoreText.text, PlayerPrefs.GetInt ("hiscore")));
		// Scores here run one above z (9 gives 10). After the drop to y -11 the score reaches 61,
		// and moving to z 100 leaves it there.
		At (-11, 60);
		At (-11, 100);
		Assert.Equal ("Score: 61", tracker.scoreText.text);
	}
}
