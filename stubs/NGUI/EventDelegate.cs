// Stand-in for NGUI's EventDelegate, which the game sets in the Inspector: Execute calls the
// delegate it was made with.
public class EventDelegate
{
	public delegate void Callback();
	readonly Callback callback;
	public EventDelegate(Callback call) { callback = call; }
	public void Execute() => callback();
}
