// Stand-in for part of the tween plug-in: the easing equations.
public class Equations
{
	/// Value at time t of a tween from begin to begin + change lasting duration, along the curve
	/// ease. t is not clamped: callers keep it within [0, duration].
	public static float ChangeFloat(float t, float begin, float change, float duration, Ease ease)
	{
		if (duration <= 0f)
			return begin + change;
		double p = t / (double)duration;
		double k;
		switch (ease) {
			case Ease.EaseInQuad:
				k = p * p;
				break;
			case Ease.EaseOutQuad:
				k = -p * (p - 2.0);
				break;
			case Ease.EaseOutCubic:
				p -= 1.0;
				k = p * p * p + 1.0;
				break;
			case Ease.EaseInOutSine:
				k = -0.5 * (System.Math.Cos(System.Math.PI * p) - 1.0);
				break;
			default:
				k = p;
				break;
		}
		return (float)(begin + change * k);
	}
}
