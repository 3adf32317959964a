/*
 * Times a named section: the naming constructor starts timing, Stop logs the elapsed time as
 * hh:mm:ss.fff together with the name, and Restart logs the current section before it times the
 * next one.
 */
using System;

namespace LormeVan.BusinesLogic;

public class TimerTest {
    private string methodName;
    private System.Diagnostics.Stopwatch swTimer = null;

    public TimerTest() { }
    public TimerTest(string methodName) {
        this.methodName = methodName;
        Start();
    }

    public void Restart(string methodName) {
        Stop();
        this.methodName = methodName;
        Start();
    }

    private void Start() {
        swTimer = swTimer == null ? new System.Diagnostics.Stopwatch() : swTimer;
        swTimer.Start();
    }

    public void Stop() {
        if (swTimer == null) return;

        swTimer.Stop();
        TimeSpan ts = swTimer.Elapsed;
        string elapsedTime = String.Format("{0:00}:{1:00}:{2:00}.{3:000}", ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds);
        AppLogs.MessageLog(elapsedTime + " - " + methodName, ELogStatus.Information, false);
        // Clearing the stopwatch makes a second Stop do nothing and lets Start create a fresh one,
        // so time never carries over between sections.
        swTimer = null;
    }
}
