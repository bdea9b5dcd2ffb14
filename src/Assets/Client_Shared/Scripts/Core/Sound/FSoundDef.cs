/// <summary>
/// Playback order and randomization timing options for a sound definition.
/// </summary>
public enum FSoundDefPlayMode
{
	Sequential,
	Random,
	RandomNoRepeat,
	Shuffle,
	ShuffleWhenFinish
}

public enum FSoundDefRandomizationBehavior
{
	RandomizeEverySpawn,
	RandomizeWhenStarts
}
