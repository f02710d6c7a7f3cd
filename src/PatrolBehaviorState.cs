/// <summary>
/// The states of StaticEnemyAI's patrol.
/// </summary>
public enum PatrolBehaviorState
{
	MovingToNextPatrolPoint,
	WaitingForNextMove
}
