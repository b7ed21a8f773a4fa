/// <summary>
/// Values of the animator's "State" integer that Character sets.
/// </summary>
public enum CharState {
	Idle,
	Run,
	Jump,
	Shoot,
	RunShoot
}
