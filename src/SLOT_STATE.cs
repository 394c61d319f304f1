/// <summary>
/// Three slot motion states numbered from 1, so zero matches none.
/// </summary>
public enum SLOT_STATE {
	STAY = 1,
	FAST = 2,
	SLOW = 3
}
