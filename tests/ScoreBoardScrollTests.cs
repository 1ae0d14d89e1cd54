/*
 * Builds a score board in the stub engine and checks ScoreBoardScroll end to end: activating the
 * board aims the scroll camera at the drag area, a drag moves the container with the finger, it
 * coasts on after release, and it settles on the top or bottom snap point; deactivating the board
 * hides the scroll camera.
 */
using UnityEngine;
using Xunit;

public class ScoreBoardScrollTests
{
	static GameObject At (string name, float x, float y)
	{
		GameObject go = new GameObject (name);
		go.transform.position = new Vector3 (x, y, 0);
		return go;
	}

	static void Play (int frames, float deltaTime)
	{
		for (int frame = 0; frame < frames; frame++) {
			Engine.Frame (deltaTime);
		}
	}

	// The main camera is at the origin, 10 world units high over the 800 pixels of the screen.
	static void Drag (GameObject board, float fromY, float toY)
	{
		// Example: fromY 0 becomes pixel 400 and toY -0.5 becomes pixel 360, since (360 / 800 -
		// 0.5) * 10 = -0.5; x 240 is the middle of the 480-pixel width.
		Input.mousePosition = new Vector3 (240, 400 + 80 * fromY, 0);
		board.SendMessage ("OnMouseDown");
		// The move exists as a touch for this one 0.1 s frame only, and the touches are emptied
		// again before the release.
		Input.touches = new Touch[] { new Touch { phase = TouchPhase.Moved, position = new Vector2 (240, 400 + 80 * toY) } };
		Engine.Frame (0.1f);
		Input.touches = new Touch[0];
		board.SendMessage ("OnMouseUp");
	}

	[Fact]
	public void BoardFollowsTheFingerCoastsAndSnapsBack ()
	{
		Example.BuildFirstScene ();
		GameObject scrollCamera = At ("Scroll Camera", 0, 0);
		scrollCamera.AddComponent<Camera> ();
		scrollCamera.AddComponent<ScrollCamera> ();
		scrollCamera.SetActive (false);
		GameObject board = At ("Score Board", 0, 0);
		board.SetActive (false);
		GameObject dragArea = At ("Drag Area", 0, 0);
		dragArea.transform.SetParent (board.transform);
		dragArea.AddComponent<BoxCollider2D> ().size = new Vector2 (3, 5);
		// Added while the board is inactive, so the stub sends Awake now but OnEnable only when
		// the board is set active, after every field below is filled in.
		ScoreBoardScroll scroll = board.AddComponent<ScoreBoardScroll> ();
		scroll.ScrollCamera = scrollCamera;
		scroll.ScrollContainer = At ("Container", 1, 0);
		scroll.TopSnapPoint = At ("Top", 1, 3);
		scroll.BottomSnapPoint = At ("Bottom", 1, -3);
		Transform container = scroll.ScrollContainer.transform;

		board.SetActive (true);
		Camera camera = scrollCamera.GetComponent<Camera> ();
		Assert.True (scrollCamera.activeSelf);
		Assert.Equal (1f, scrollCamera.transform.position.x);
		// The drag area spans -1.5 to 1.5 across and -2.5 to 2.5 up, and the main camera sees 6 by
		// 10 units, so -1.5 / 6 + 0.5 = 0.25 and the far corner falls at 0.75.
		Assert.Equal (new Rect (0.25f, 0.25f, 0.5f, 0.5f), camera.rect);
		Assert.Equal (3.5f, camera.orthographicSize);

		Engine.Frame (0.1f);
		Drag (board, 0, -0.5f);
		// The container moves 0.5 down with the finger, goes on 0.4 more in the next frame and
		// comes to rest at -1.5 within ten more.
		Assert.Equal (-0.5f, container.position.y, 4);
		Engine.Frame (0.1f);
		Assert.Equal (-0.9f, container.position.y, 4);
		Play (10, 0.1f);
		Assert.Equal (-1.5f, container.position.y, 4);

		// A drag of 1 up flings it onto the top snap point at 3; a drag of 7 down overshoots the
		// bottom one, and it settles back at -3.
		Drag (board, 0, 1);
		Engine.Frame (0.1f);
		Assert.Equal (0.4f, container.position.y, 4);
		Play (100, 0.02f);
		Assert.Equal (3f, container.position.y, 4);
		Drag (board, 0, -7);
		Play (100, 0.02f);
		Assert.Equal (-3f, container.position.y, 4);

		board.SetActive (false);
		// Disabling the board sends OnDisable to its components and is expected to deactivate the
		// scroll camera as well.
		Assert.False (scrollCamera.activeSelf);
	}
}
