// Stand-in for the Unity engine (UnityEngine.Color): an RGBA colour of floats.
namespace UnityEngine
{
    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float inR, float inG, float inB, float inA)
        {
            r = inR;
            g = inG;
            b = inB;
            a = inA;
        }

        public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
        public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }
        public static Color green { get { return new Color(0f, 1f, 0f, 1f); } }
        public static Color cyan { get { return new Color(0f, 1f, 1f, 1f); } }
        public static Color magenta { get { return new Color(1f, 0f, 1f, 1f); } }
        public static Color yellow { get { return new Color(1f, 0.921568632f, 0.0156862754f, 1f); } }

        public static Color Lerp(Color inA, Color inB, float inT)
        {
            inT = Mathf.Clamp01(inT);
            return new Color(inA.r + (inB.r - inA.r) * inT, inA.g + (inB.g - inA.g) * inT, inA.b + (inB.b - inA.b) * inT, inA.a + (inB.a - inA.a) * inT);
        }
    }
}
