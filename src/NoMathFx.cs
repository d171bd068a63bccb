/// <summary>
/// Easing curves over 0 to 1; each gives 0 at 0 and exactly 1 at 1.
/// </summary>
public class NoMathFx
{
    /// <summary>
    /// Rises to 1 and bounces back off it three times, each bounce lower.
    /// </summary>
    public static float Bounce(float inT)
    {
        if (inT >= 1f)
        {
            return 1f;
        }

        if (inT < 1f / 2.75f)
        {
            return 7.5625f * inT * inT;
        }
        else if (inT < 2f / 2.75f)
        {
            inT -= 1.5f / 2.75f;
            return 7.5625f * inT * inT + 0.75f;
        }
        else if (inT < 2.5f / 2.75f)
        {
            inT -= 2.25f / 2.75f;
            return 7.5625f * inT * inT + 0.9375f;
        }

        inT -= 2.625f / 2.75f;
        return 7.5625f * inT * inT + 0.984375f;
    }

    public static float EaseIn(float inT)
    {
        return inT * inT;
    }
}
