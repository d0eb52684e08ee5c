/*
 * Replays a TransitionController from its start when the Tester/PlayTimeline cheat fires, then
 * drives it forward once per frame until its proportion reaches 1 or more than time seconds have
 * passed, whichever happens first.
 */
using UnityEngine;

public class DebugTimelineControl : MonoBehaviour {
	[SerializeField] TransitionController timeline;
	[SerializeField] float time = 2f;
	bool playing = false;
	float timer = 0f;

	// Use this for initialization
	void Start () {
		StaticCheatObject.RegisterForCheat( "Tester/PlayTimeline", Play );
	}

	void Play() {
		playing = true;
		timer = 0f;
		timeline.Initialise(false);
	}
	// Update is called once per frame
	void Update () {
		if ( playing == true ) {
			timer += Time.deltaTime;
			timeline.UpdateTransition(true);
			if ( timeline.Timeline.TransitionProportion >= 1f ) {
				playing = false;
			}
			if ( timer > time ) {
				playing = false;
			}
		}
	}
}
