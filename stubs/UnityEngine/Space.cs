// Stand-in for the Unity engine: vectors, random numbers, easing, touches and the raycast from the
// camera, with only the members that the scripts in src/, the start program and the tests call.
using System;
using System.Globalization;
using System.Linq;

namespace UnityEngine{

public struct Vector3{
    public float x, y, z;

    public Vector3(float x, float y, float z){
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public override string ToString(){
        return string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", x, y, z);
    }
}

public struct Vector2{
    public float x, y;

    public Vector2(float x, float y){
        this.x = x;
        this.y = y;
    }

    public static implicit operator Vector3(Vector2 point){
        return new Vector3(point.x, point.y, 0);
    }
}

public static class Random{
    private static System.Random source = new System.Random();

    public static float value { get { return Range(0f, 1f); } }

    // Both ends are possible.
    public static float Range(float min, float max){
        return (float)(min + (max - min) * (source.Next(int.MaxValue) / (double)(int.MaxValue - 1)));
    }

    // The upper end is excluded.
    public static int Range(int min, int max){
        return source.Next(min, max);
    }
}

public static class Mathf{
    // Eases from one value to the other, with t clamped to 0..1.
    public static float SmoothStep(float from, float to, float t){
        t = Math.Clamp(t, 0f, 1f);
        t = t * t * (3f - 2f * t);
        return to * t + from * (1f - t);
    }
}

public enum TouchPhase{ Began, Ended }

public struct Touch{
    public TouchPhase phase;
    public Vector2 position;
}

// The host sets the touches of each frame.
public static class Input{
    public static Touch[] touches = new Touch[0];
}

public struct Ray{
    public Vector3 origin;
}

public struct RaycastHit{
    public Transform transform;
}

// Looks straight down z: a screen point is the same world x and y.
public class Camera{
    public static Camera main = new Camera();

    public Ray ScreenPointToRay(Vector3 position){
        return new Ray{ origin = position };
    }
}

public static class Physics{
    // Hits the nearest live object whose box, its position plus or minus half its scale in x and
    // y, holds the ray's point.
    public static bool Raycast(Ray ray, out RaycastHit hitInfo){
        GameObject hit = Object.live.Where(thing => holds(thing.transform, ray.origin)).OrderBy(thing => thing.transform.position.z).FirstOrDefault();
        hitInfo = new RaycastHit{ transform = hit?.transform };
        return hit != null;
    }

    private static bool holds(Transform box, Vector3 point){
        return Math.Abs(point.x - box.position.x) <= Math.Abs(box.localScale.x) / 2
            && Math.Abs(point.y - box.position.y) <= Math.Abs(box.localScale.y) / 2;
    }
}
}
