// Stands in for the Unity engine, which is not here: the components the scripts use, as plain
// data. No physics, rendering or sound.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Component
    {
        // The camera of the first active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                GameObject found = GameObject.FindGameObjectWithTag("MainCamera");
                return found == null ? null : found.GetComponent<Camera>();
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            // There is no projection here: the point is only rotated and offset by the camera
            // pose. Unity instead maps screen pixels and depth through the camera's projection.
            return transform.position + transform.rotation.Apply(position);
        }
    }

    public class Animation : Component
    {
        string playing;

        public void CrossFade(string animation, float fadeLength)
        {
            // fadeLength is ignored and the switch is instant, so IsPlaying is true only for the
            // clip named last. Unity blends over fadeLength.
            playing = animation;
        }

        public bool IsPlaying(string name)
        {
            return playing == name;
        }
    }

    public class Animator : Component
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }
    }

    public class AudioSource : Component
    {
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
    }

    public class BoxCollider2D : Component
    {
    }

    // Without physics a wheel's pose is its own transform's.
    public class WheelCollider : Collider
    {
        public float steerAngle;
        public float motorTorque;
        public float brakeTorque;

        public void GetWorldPose(out Vector3 pos, out Quaternion quat)
        {
            pos = transform.position;
            quat = transform.rotation;
        }
    }

    public class Renderer : Component
    {
        public Material[] materials = new Material[0];
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Material
    {
        Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetTextureOffset(string name, Vector2 value)
        {
            offsets[name] = value;
        }

        public Vector2 GetTextureOffset(string name)
        {
            return offsets.TryGetValue(name, out Vector2 value) ? value : Vector2.zero;
        }

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public float GetFloat(string name)
        {
            return floats.TryGetValue(name, out float value) ? value : 0f;
        }
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }
}
