/*
 * Holds a duration split into fields from hours down to thousandths, and converts between that
 * form and a count of seconds. GetFloat sums the fields with their unit weights, GetTime peels
 * units off a seconds value from largest to smallest, and Log prints the fields.
 */
using UnityEngine;

public class NoUtilTime
{
    public int mHours;
    public int mMinutes;
    public int mSeconds;
    public int mTenths;
    public int mHundreths;
    public int mThousanths;

    public NoUtilTime(int inHours, int inMinutes, int inSeconds, int inTenths, int inHundreths, int inThousanths)
    {
        mHours = inHours;
        mMinutes = inMinutes;
        mSeconds = inSeconds;
        mTenths = inTenths;
        mHundreths = inHundreths;
        mThousanths = inThousanths;
    }

    public static float GetFloat(NoUtilTime inTime)
    {
        float outVal = 0f;

        // Example: 1 hour, 2 minutes, 3 seconds and 4 tenths give 3600 + 120 + 3 + 0.4 = 3723.4.
        outVal += inTime.mHours * 3600;
        outVal += inTime.mMinutes * 60;
        outVal += inTime.mSeconds;
        outVal += inTime.mTenths * 0.1f;
        outVal += inTime.mHundreths * 0.01f;
        outVal += inTime.mThousanths * 0.001f;

        return outVal;
    }

    public static NoUtilTime GetTime(float inSeconds)
    {
        NoUtilTime outTime = new NoUtilTime(0, 0, 0, 0, 0, 0);

        // Each step truncates toward zero and subtracts what it took, so 3725 seconds gives 1
        // hour, 2 minutes and 5 seconds.
        outTime.mHours = (int)(inSeconds / 3600f);
        inSeconds -= outTime.mHours * 3600f;

        outTime.mMinutes = (int)(inSeconds / 60f);
        inSeconds -= outTime.mMinutes * 60f;

        outTime.mSeconds = (int)inSeconds;
        inSeconds -= outTime.mSeconds;

        outTime.mTenths = (int)(inSeconds / 0.1f);
        inSeconds -= outTime.mTenths * 0.1f;

        outTime.mHundreths = (int)(inSeconds / 0.01f);
        inSeconds -= outTime.mHundreths * 0.01f;

        outTime.mThousanths = (int)(inSeconds / 0.001f);
        inSeconds -= outTime.mHundreths * 0.001f;

        return outTime;
    }

    public static void Log(NoUtilTime inTime)
    {
        // The labels H and T each appear twice, so the fields are told apart by their order:
        // hours, minutes, seconds, tenths, hundredths, thousandths.
        NoDebug.Log("H:" + inTime.mHours, 
                    "M:" + inTime.mMinutes,
                    "S:" + inTime.mSeconds, 
                    "T:" + inTime.mTenths,
                    "H:" + inTime.mHundreths,
                    "T:" + inTime.mThousanths);
    }
}
