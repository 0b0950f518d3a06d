// Stands in for the Unity engine, which is not here: a plain pose with no parent.
namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 forward
        {
            get { return rotation.Apply(new Vector3(0f, 0f, 1f)); }
        }

        public void LookAt(Transform target)
        {
            rotation = Quaternion.LookRotation(target.position - position);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        public Rect rect
        {
            get { return new Rect { width = sizeDelta.x, height = sizeDelta.y }; }
        }
    }
}
