/// <summary>
/// Outcome states of a shown ad, plus Running while it plays.
/// </summary>
public enum UnityAdsShowOption
{
	Finished = 0,
	Failed = 1,
	Skipped = 2,
	Running = 3,
}
