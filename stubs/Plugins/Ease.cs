// Stand-in for part of the tween plug-in: the easing curves Equations.ChangeFloat knows.
public enum Ease
{
	Linear,
	EaseInQuad,
	EaseOutQuad,
	EaseOutCubic,
	EaseInOutSine
}
