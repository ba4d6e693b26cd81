/*
 * Callback signatures for a countdown timer: one reports the time remaining, the other signals
 * that it has elapsed.
 */
namespace UTILS;

public delegate void CountdownTimerUpdateRemainingEventHandler(object sender, TimeSpan remaining);

public delegate void CountdownTimerElapsedEventHandler(object sender);
