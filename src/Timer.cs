using UnityEngine;

/// <summary>
/// Measures elapsed time from Time.timeSinceLevelLoad, leaving out paused spans.
/// </summary>
public class Timer : MonoBehaviour
{

	/// <summary>
	/// -1 means no start point recorded yet.
	/// </summary>
	private double start = -1; //= output of time since loading executed
	private int toggleCounter = 0;
	public bool isStarted = false;
	public bool isPaused = false;
	private float timeDelay;

	private double startTime = -1; //= START

	private double seconds = -1;
	private double start_paused_seconds = -1;
	private double paused_seconds = -1;



	/*
	 *	RESTART TIMER
	 */
	public void ResetTimer ()
	{
		isStarted = false;
		start_paused_seconds = paused_seconds = 0;
		isPaused = false;
		start = Time.timeSinceLevelLoad; //= output of time since loading executed
		startTime = 0; //= START
		toggleCounter = 0;
	}

	public void ResetToggleCounter ()
	{
		toggleCounter = 0;

	}

	public void Stop ()
	{
		ResetTimer ();
		isPaused = false;
		isStarted = false;
	}

	public int GetToggleCount ()
	{
		return toggleCounter;
	}

	/*
	 * METHOD to start TIMER
	 */
	public void StartTimer ()
	{
		// Started is the first time criterium
		if (isStarted) {
			// A second StartTimer call while running is ignored.
			return;
		}
		ResetTimer ();
		startTime = 0; //= START
		// Anfangszeit abspeichern
		start = Time.timeSinceLevelLoad; //= output of time since loading executed
		isStarted = true;
		isPaused = false;
	}

	/*
	 * pauses the Timer
	 */
	public void pause ()
	{
		start_paused_seconds = Time.timeSinceLevelLoad;
		isPaused = true;
	}

	/*
	 * frees the Timer
	 */
	public void resume ()
	{
		isPaused = false;
		// Adds the pause length, e.g. paused at 10 s and resumed at 13 s adds 3.
		paused_seconds += (Time.timeSinceLevelLoad - start_paused_seconds);
	}

	/*
	 * set time duration of timer
	 */
	public void SetTimeDuration (float t)
	{
		timeDelay = t;
	}

	public float GetTimeDuration ()
	{
		return timeDelay;
	}

	public void Increment (float t)
	{
		// Moving start later shortens elapsed time; a start beyond the present resets the timer.
		start += t;
		// avoid time out of range
		if (start > Time.timeSinceLevelLoad)
			ResetTimer ();
	}

	public void Decrement (float t)
	{
		// Moving start earlier lengthens elapsed time; a start below 0 resets the timer.
		start -= t;
		// avoid time out of range
		if (start < 0)
			ResetTimer ();
	}

    // Rueckkehr der zuletzt gemessenen Sekundenanzahl
	public int GetElapsedTime ()
	{
		// While paused or stopped, the last computed value is returned; it is -1 before any
		// computation.
		if (!isPaused && isStarted) {
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;

			return (int)seconds;
		} 
			else
				return (int)seconds;
	}

	public float GetElapsedSeconds ()
	{
		if (!isPaused && isStarted) {
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;

			return (float)seconds;
		}else
		return (float)seconds;
	}

	public  bool Toggle()  {
		if (!isPaused && isStarted) {
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
        	// True once at least timeDelay seconds have passed since the last true, e.g. delay 2
        	// gives true near 2, 4, 6 s.
        	if(seconds - startTime >= timeDelay)
			{
				startTime = seconds;
				toggleCounter++;
				return true;
			}
			else
				return false;
		} 
		return false;
	}


}
