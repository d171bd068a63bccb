/*
 * Collects stateless static helpers for geometry and interpolation, color conversion and blending,
 * number and string formatting, mesh UV-to-world lookup, texture stamping, and device and memory
 * setup. The methods share no state beyond the 1/255 color constant. Only a few calls link them:
 * both GetUVWorldPos overloads compute barycentric weights through GetArea2DTriangle,
 * OrientToGround uses RotateVector, and the two shake helpers take their curve from
 * NoMathFx.Bounce.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;

public class NoUtil
{
    private const float kColor255Multiplier = 0.003921569f;

    /// <summary>
    /// Unloads assets that are no longer referenced, then forces a managed garbage collection; both
    /// calls are costly.
    /// </summary>
    public static void Cleanup()
    {
        Resources.UnloadUnusedAssets();
        GC.Collect();
    }

    /// <summary>
    /// Returns the signed area: positive when p1, p2 and p3 run counterclockwise with x right and y
    /// up, negative when they run clockwise, and 0 when they are collinear. For example, (0,0),
    /// (1,0), (0,1) gives 0.5.
    /// </summary>
    public static float GetArea2DTriangle(Vector2 p1, Vector2 p2, Vector2 p3)
    {
        Vector2 v1 = p1 - p3;
        Vector2 v2 = p2 - p3;

        return (v1.x * v2.y - v1.y * v2.x) / 2f;
    }

    public static float GetAngleBetweenTwoPoints(Transform inTransform0, Transform inTransform1)
    {
        Vector3 vector = inTransform1.position - inTransform0.position;
        // The world offset is a direction, turned into inTransform1's space by its rotation only.
        vector = inTransform1.InverseTransformDirection(vector);

        // The result lies in -180..180.
        return Mathf.Atan2(vector.y, vector.x) * Mathf.Rad2Deg;
    }

    /// <summary>
    /// Quadratic Bezier with inPos1 as the control point. inT is clamped to 0..1, and at inT = 0.5
    /// the three weights are 0.25, 0.5 and 0.25.
    /// </summary>
    public static Vector3 GetBezierPoint(Vector3 inPos0, Vector3 inPos1, Vector3 inPos2, float inT)
    {
        inT = Mathf.Clamp01(inT);

        float u = 1f - inT;
        return u * u * inPos0 + 2f * u * inT * inPos1 + inT * inT * inPos2;
    }

    /// <summary>
    /// Uniform Catmull-Rom segment that runs from inPoint1 at inT = 0 to inPoint2 at inT = 1, with
    /// inPoint0 and inPoint3 shaping the tangents. inT is not clamped, so values outside 0..1
    /// extrapolate the curve.
    /// </summary>
    public static Vector3 GetCatmullRomPoint(Vector3 inPoint0, Vector3 inPoint1, Vector3 inPoint2, Vector3 inPoint3, float inT)
    {
        Vector3 a = (-0.5f * inPoint0 + 1.5f * inPoint1 - 1.5f * inPoint2 + 0.5f * inPoint3) * (inT * inT * inT)
            + (1f * inPoint0 - 2.5f * inPoint1 + 2f * inPoint2 - 0.5f * inPoint3) * (inT * inT)
            + (-0.5f * inPoint0 + 0.5f * inPoint2) * inT + 1f * inPoint1;

        return a;
    }

    /// <summary>
    /// Projects inPoint onto the segment and clamps the result to its ends. For the segment
    /// (0,0,0)-(4,0,0), the point (1,5,0) maps to (1,0,0) and (6,1,0) maps to (4,0,0). A
    /// zero-length segment normalizes to zero, so dis is 0 and inLinePoint0 is returned.
    /// </summary>
    public static Vector3 GetClosestPointOnLine(Vector3 inLinePoint0, Vector3 inLinePoint1, Vector3 inPoint)
    {
        Vector3 v1 = inPoint - inLinePoint0;
        Vector3 v2 = (inLinePoint1 - inLinePoint0).normalized;
        float len = Vector3.Distance(inLinePoint0, inLinePoint1);

        float dis = Vector3.Dot(v2, v1);

        if (dis <= 0f)
        {
            return inLinePoint0;
        }
        else if (dis >= len)
        {
            return inLinePoint1;
        }

        return inLinePoint0 + v2 * dis;
    }

    /// <summary>
    /// Returns body 0's velocity after a head-on collision, from momentum conservation with inRes1
    /// as restitution. With unit masses, inVel0 (2,0,0) and inVel1 zero, inRes1 = 1 gives zero, a
    /// full exchange, and inRes1 = 0 gives (1,0,0), with both bodies moving together.
    /// </summary>
    public static Vector3 GetCollisionVelocity(float inRes0, float inRes1, float inMass0, float inMass1, Vector3 inVel0, Vector3 inVel1)
    {
        Vector3 outVel = (inRes1 * inMass1 * (inVel1 - inVel0) + inMass0 * inVel0 + inMass1 * inVel1) / (inMass0 + inMass1);
        return outVel;
    }

    /// <summary>
    /// Maps 0-255 channel values to 0-1 by multiplying by 1/255, so 255 becomes 1.0 and 128 becomes
    /// about 0.502.
    /// </summary>
    public static Color GetColor(int inR, int inG, int inB, int inA)
    {
        return new Color(inR * kColor255Multiplier, inG * kColor255Multiplier, inB * kColor255Multiplier, inA * kColor255Multiplier);
    }

    /// <summary>
    /// Treats inColors as evenly spaced stops over 0..1 and blends the pair that surrounds
    /// inPercent. With three colors the zone is 0.5, so 0.75 picks colors 1 and 2 and lerps halfway
    /// between them. At least two colors are needed for the zone width to be finite.
    /// </summary>
    public static Color GetColor(Color[] inColors, float inPercent)
    {
        Color color0 = Color.white;
        Color color1 = Color.white;

        float zone = 1f / (inColors.Length - 1);
        float percent = 0f;

        float checkForMax = zone * inColors.Length;

        if (inPercent > checkForMax)
        {
            inPercent = checkForMax;
        }

        for (int i = 0; i < inColors.Length; ++i)
        {
            if (inPercent <= (i + 1) * zone)
            {
                //reached the end
                if (i == inColors.Length - 1)
                {
                    color0 = inColors[i - 1];
                    color1 = inColors[i];
                    percent = (inPercent - zone * i) / zone;
                    break;
                }
                else
                {
                    color0 = inColors[i];
                    color1 = inColors[i + 1];
                    percent = (inPercent - zone * i) / zone;
                    break;
                }
            }
        }

        return Color.Lerp(color0, color1, percent);
    }

    /// <summary>
    /// Inserts a comma before every third character counted from the right, so "1234567" becomes
    /// "1,234,567". Each insertion lands to the right of the index still being scanned, so the loop
    /// never revisits an inserted comma.
    /// </summary>
    public static string GetComaSeperatedValue(string inString)
    {
        int offset = 0;
        for (int i = inString.Length - 1; i >= 1; --i)
        {
            offset++;
            if (offset % 3 == 0)
            {
                inString = inString.Insert(i, ",");
            }
        }

        return inString;
    }

    /// <summary>
    /// Evaluates the drag equation 0.5 × density × speed² × coefficient × area, and squaring drops
    /// the sign of inSpeed. Example: density 1.2, speed 10, coefficient 0.5 and area 2 give 60.
    /// </summary>
    public static float GetDragAccel(float inSpeed, float inDragCoefficient, float inFluidDensity, float inArea)
    {
        return 0.5f * inFluidDensity * inSpeed * inSpeed * inDragCoefficient * inArea;
    }

    /// <summary>
    /// Shortens the text of inFloat without rounding; 3.14159 with 2 gives "3.14".
    /// </summary>
    public static string GetFloatString(float inFloat, int inDecimalPlaces)
    {
        string outString = inFloat.ToString();
        // Uses the current culture's decimal separator, so the cut also works where that separator
        // is a comma. Text with no separator, or with no more digits than requested, is returned
        // unchanged.
        string lPoint = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
        if (outString.Contains(lPoint) && outString.IndexOf(lPoint) + inDecimalPlaces < outString.Length)
        {
            outString = outString.Remove(outString.IndexOf(lPoint) + inDecimalPlaces + 1);
        }

        return outString;
    }

    /// <summary>
    /// Turns a bit or layer number into a single-bit mask, so 3 gives 8.
    /// </summary>
    public static int GetMask(int inMask)
    {
        return 1 << inMask;
    }

    /// <summary>
    /// Inverts a mask that is already built, not a layer number: GetMaskInverse(GetMask(3)) sets
    /// every bit except bit 3.
    /// </summary>
    public static int GetMaskInverse(int inMask)
    {
        return ~inMask;
    }

    /// <summary>
    /// Keeps the visible world width the same across aspect ratios. Width is 2 × size × aspect, so
    /// the size is solved from the ideal width. Example: ideal aspect 1.6 and size 5 give a width
    /// of 16, and at aspect 1.25 the size becomes 16 / 1.25 × 0.5 = 6.4.
    /// </summary>
    public static float GetOrthoCamSizeForConstantWidth(float inIdealAspect, float inIdealSize, float inCurrentAspect)
    {
        float v1 = inIdealAspect * inIdealSize * 2f;
        return v1 / inCurrentAspect * 0.5f;
    }

    /// <summary>
    /// Walks the polyline segment by segment, subtracting each full segment's length from inDis
    /// until a segment is longer than what remains. For (0,0,0), (2,0,0), (2,3,0) and inDis 3, the
    /// first segment uses 2, and the remaining 1 lands a third of the way along the second segment,
    /// at (2,1,0). A distance past the end returns the last point, and fewer than two points return
    /// Vector3.zero.
    /// </summary>
    public static Vector3 GetPointAlongLine(Vector3[] inLinePoints, float inDis)
    {
        float distance;

        Vector3 outPos = Vector3.zero;

        for (int i = 0; i < inLinePoints.Length - 1; ++i)
        {
            distance = Vector3.Distance(inLinePoints[i], inLinePoints[i + 1]);
            if (distance > inDis)
            {
                outPos = Vector3.Lerp(inLinePoints[i], inLinePoints[i + 1], inDis / distance);
                break;
            }
            else
            {
                outPos = inLinePoints[i + 1];
                inDis -= distance;
                continue;
            }

        }

        return outPos;
    }

    /// <summary>
    /// Builds a random permutation of 0..inCount-1 by drawing each index once from a shrinking
    /// pool. The integer Random.Range excludes its upper bound, so every draw is a valid position
    /// in the pool.
    /// </summary>
    public static int[] GetRandomIndexes(int inCount)
    {
        int[] outIndexes = new int[inCount];
        List<int> indexes = new List<int>();
        for (int i = 0; i < inCount; ++i)
        {
            indexes.Add(i);
        }

        int index;
        for (int i = 0; i < inCount; ++i)
        {
            index = UnityEngine.Random.Range(0, indexes.Count);
            outIndexes[i] = indexes[index];
            indexes.RemoveAt(index);
        }

        return outIndexes;
    }

    public static Vector3 GetShakeOffset(float inTime, float inTimeElapsed, Vector3 inDis)
    {
        // Elapsed time becomes a progress fraction clamped to 0..1, so calls after inTime keep
        // returning the Bounce value at 1.
        return inDis * NoMathFx.Bounce(Mathf.Clamp(inTimeElapsed / inTime, 0f, 1f));
    }

    //0 is colinear
    //-1 is clockwise
    //1 is counter clockwise
    public static int GetSide(Vector3 inForward, Vector3 inPos, Vector3 inTargetPos, Vector3 inUp)
    {
        // The direction of the cross product along inUp tells which side the target is on. With
        // forward (0,0,1), up (0,1,0) and a target offset of (1,0,0), the cross product is (0,1,0)
        // and the result is 1.
        Vector3 cross = Vector3.Cross(inForward, inTargetPos - inPos);
        float dot = Vector3.Dot(cross, inUp);

        if (dot > 0f)
        {
            return 1;
        }
        else if (dot < 0f)
        {
            return -1;
        }

        return 0;
    }

    /// <summary>
    /// Removes the part of the velocity along the ground normal, scaled by 1 + inBounce. With
    /// normal (0,1,0) and velocity (3,-2,0), inBounce 0 slides at (3,0,0) and inBounce 1 reflects
    /// to (3,2,0). inGroundNormal should be unit length for these results.
    /// </summary>
    public static Vector3 GetGroundSlideVelocity(Vector3 inGroundNormal, Vector3 inVelocity, float inBounce = 0f)
    {
        return inVelocity - (1f + inBounce) * (Vector3.Dot(inGroundNormal, inVelocity) * inGroundNormal);
    }

    public static Vector3 GetGroundDownSlopeNormal(Vector3 inGroundUp)
    {
        // Flat, vertical or overhanging ground has no downhill direction in its plane, so straight
        // down is returned instead.
        if (inGroundUp.y <= 0f || (inGroundUp.x == 0f && inGroundUp.z == 0f))
        {
            return Vector3.down;
        }

        Vector3 outV = new Vector3();

        // The two cross products remove the part of down that lies along inGroundUp, which leaves
        // the steepest downhill direction; that direction is then normalized.
        outV = Vector3.Cross(inGroundUp, Vector3.down);
        outV = Vector3.Cross(outV, inGroundUp);
        outV = Vector3.Normalize(outV);

        return outV;
    }

    /// <summary>
    /// Finds the triangle whose UVs contain (inU, inV) and returns the matching point on the mesh
    /// in world space. Signed areas relative to the UV triangle give barycentric weights that sum
    /// to 1. A negative weight means the point lies outside, and triangles with zero UV area are
    /// skipped. If no triangle contains the point, Vector3.zero is returned.
    /// </summary>
    public static Vector3 GetUVWorldPos(Mesh inMesh, Transform inMeshTransform, float inU, float inV)
    {
        inU = Mathf.Clamp(inU, 0.00001f, 0.99999f);
        inV = Mathf.Clamp(inV, 0.00001f, 0.99999f);
        
        int[] triangles = inMesh.triangles;
        Vector2[] uvs = inMesh.uv;
        Vector3[] vertices = inMesh.vertices;

        Vector2 uvPoint = new Vector2(inU, inV);
        Vector2 uv0 = Vector2.zero;
        Vector2 uv1 = Vector2.zero;
        Vector2 uv2 = Vector2.zero;
        Vector3 outWorldPos = Vector3.zero;

        float area0 = 0f;
        float area1 = 0f;
        float area2 = 0f;
        float area3 = 0f;

        for (int i = 0; i < triangles.Length; i += 3)
        {
            uv0 = uvs[triangles[i]];
            uv1 = uvs[triangles[i + 1]];
            uv2 = uvs[triangles[i + 2]];

            area0 = NoUtil.GetArea2DTriangle(uv0, uv1, uv2);

            if (area0 == 0f)
            {
                continue;
            }

            // Each vertex's weight is the area of the sub-triangle opposite it, so the
            // uv1-uv2-point area weights vertex 0.
            area1 = NoUtil.GetArea2DTriangle(uv1, uv2, uvPoint) / area0;

            if (area1 < 0)
            {
                continue;
            }

            area2 = NoUtil.GetArea2DTriangle(uv2, uv0, uvPoint) / area0;

            if (area2 < 0)
            {
                continue;
            }

            area3 = NoUtil.GetArea2DTriangle(uv0, uv1, uvPoint) / area0;

            if (area3 < 0)
            {
                continue;
            }

            outWorldPos = area1 * vertices[triangles[i]] + area2 * vertices[triangles[i + 1]] + area3 * vertices[triangles[i + 2]];
            return inMeshTransform.TransformPoint(outWorldPos);
        }

        return Vector3.zero;
    }

    public static Vector3 GetUVWorldPos(Mesh inMesh, Transform inMeshTransform, int inTriangleIndex, float inU, float inV)
    {
        // Uses the same weighting for one chosen triangle. inTriangleIndex counts triangles, so it
        // is multiplied by 3 to index the triangles array. There is no containment test, so a UV
        // point outside the triangle gives negative weights and a position extrapolated beyond the
        // triangle.
        inTriangleIndex *= 3;
        inU = Mathf.Clamp(inU, 0.00001f, 0.99999f);
        inV = Mathf.Clamp(inV, 0.00001f, 0.99999f);
        
        int[] triangles = inMesh.triangles;
        Vector2[] uvs = inMesh.uv;
        Vector3[] vertices = inMesh.vertices;

        Vector2 uvPoint = new Vector2(inU, inV);
        Vector2 uv0 = Vector2.zero;
        Vector2 uv1 = Vector2.zero;
        Vector2 uv2 = Vector2.zero;
        Vector3 outWorldPos = Vector3.zero;

        float area0 = 0f;
        float area1 = 0f;
        float area2 = 0f;
        float area3 = 0f;

        uv0 = uvs[triangles[inTriangleIndex]];
        uv1 = uvs[triangles[inTriangleIndex + 1]];
        uv2 = uvs[triangles[inTriangleIndex + 2]];

        area0 = NoUtil.GetArea2DTriangle(uv0, uv1, uv2);

        area1 = NoUtil.GetArea2DTriangle(uv1, uv2, uvPoint) / area0;
        area2 = NoUtil.GetArea2DTriangle(uv2, uv0, uvPoint) / area0;
        area3 = NoUtil.GetArea2DTriangle(uv0, uv1, uvPoint) / area0;

        outWorldPos = area1 * vertices[triangles[inTriangleIndex]] + area2 * vertices[triangles[inTriangleIndex + 1]] + area3 * vertices[triangles[inTriangleIndex + 2]];
        return inMeshTransform.TransformPoint(outWorldPos);
    }

    public static void MobileDefaults()
    {
        // Stops the screen from dimming. The frame rate is then set to -1 in the editor, which
        // leaves the platform default, and to 60 in builds.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        if (Application.isEditor)
        {
            Application.targetFrameRate = -1;
        }
        else
        {
            Application.targetFrameRate = 60;
        }
    }

    public static Quaternion LerpRotationAxisSeperately(Quaternion inStartRot, Quaternion inGoalRotation, float inDeltaTime, float inPitchSpeed, float inYawSpeed, float inRollSpeed)
    {
        Vector3 r1 = inStartRot.eulerAngles;
        Vector3 goalRot = inGoalRotation.eulerAngles;

        // Each Euler axis moves toward its goal by a fraction equal to its own speed ×
        // inDeltaTime. LerpAngle takes the short way around 360, so 350 toward 10 at fraction 0.5
        // gives 0.
        r1.x = Mathf.LerpAngle(r1.x, goalRot.x, inPitchSpeed * inDeltaTime);
        r1.y = Mathf.LerpAngle(r1.y, goalRot.y, inYawSpeed * inDeltaTime);
        r1.z = Mathf.LerpAngle(r1.z, goalRot.z, inRollSpeed * inDeltaTime);

        return Quaternion.Euler(r1);
    }

    public static Quaternion OrientToGround(Vector3 inGroundUp, Vector3 inForward, Vector3 inRight)
    {
        // A forward that is parallel to the up would have no direction left after flattening, so
        // it is first tilted 10 degrees about inRight; only exact equality is checked.
        if (inForward == inGroundUp)
        {
            inForward = RotateVector(10f, inForward, inRight);
        }
        else if (inForward == -inGroundUp)
        {
            inForward = RotateVector(-10f, inForward, inRight);
        }

        // Crossing twice removes inForward's component along inGroundUp, which leaves forward flat
        // on the ground plane for LookRotation.
        Vector3 v = Vector3.Cross(inGroundUp, inForward);
        inForward = Vector3.Cross(v, inGroundUp);

        return Quaternion.LookRotation(inForward, inGroundUp);
    }

    public static Vector3 RotateVector(float inAngleAmount, Vector3 inVector, Vector3 inAxisVector)
    {
        if (inAngleAmount == 0f)
        {
            return inVector;
        }

        Quaternion q = Quaternion.AngleAxis(inAngleAmount, inAxisVector);
        return q * inVector;
    }

    /// <summary>
    /// Adds a stamp image into a row-major texture color array at (inX, inY). RGB is weighted by
    /// the stamp's alpha and alpha is summed, so overlapping stamps accumulate and channels can
    /// exceed 1. A stamp that crosses the right or bottom edge is cut to fit.
    /// </summary>
    public static void StampTextureColors(ref Color[] inTextureColors, int inTextureWidth, int inTextureHeight, ref Color[] inStampColors, int inStampWidth, int inStampHeight, int inX, int inY)
    {
        int index = 0;
        // The original width is kept as the stride for reading stamp rows after the width is cut.
        // For example, a stamp 4 wide at x 8 on a texture 10 wide copies 2 columns but still steps
        // 4 per stamp row.
        int stampStride = inStampWidth;

        if (inX + inStampWidth > inTextureWidth)
        {
            inStampWidth -= (inX + inStampWidth) - inTextureWidth;
        }

        if (inY + inStampHeight > inTextureHeight)
        {
            inStampHeight -= (inY + inStampHeight) - inTextureHeight;
        }

        Color c;
        for (int y = 0; y < inStampHeight; ++y)
        {
            index = (inY + y) * inTextureWidth + inX;
            for (int x = 0; x < inStampWidth; ++x)
            {
                c = inStampColors[y * stampStride + x];
                inTextureColors[index].r += c.r * c.a;
                inTextureColors[index].g += c.g * c.a;
                inTextureColors[index].b += c.b * c.a;
                inTextureColors[index].a += c.a;
                ++index;
            }
        }
    }

    public static void Shake(float inX, float inY, float inZ, float inT, Transform inTransform, Vector3 inBasePos)
    {
        // The position is rebuilt from inBasePos on each call, so offsets replace one another
        // rather than add up; each non-zero axis moves by Bounce(inT) times its amplitude.
        if (inX != 0f)
        {
            inBasePos.x += NoMathFx.Bounce(inT) * inX;
        }

        if (inY != 0f)
        {
            inBasePos.y += NoMathFx.Bounce(inT) * inY;
        }

        if (inZ != 0f)
        {
            inBasePos.z += NoMathFx.Bounce(inT) * inZ;
        }

        inTransform.position = inBasePos;
    }
}
