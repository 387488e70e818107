// Stand-in for Unity's Transform and RectTransform: a position, rotation and scale in a parent
// hierarchy. It is not Unity: a plain replacement written from the callers in src/.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World, Self }

    /// <summary>Position, rotation and scale of an object, relative to its parent.</summary>
    public class Transform : Component, IEnumerable
    {
        [System.NonSerialized] internal Transform parentTransform;
        [System.NonSerialized] internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return parentTransform; } set { SetParent(value, true); } }
        public Transform root { get { Transform t = this; while (t.parentTransform != null) t = t.parentTransform; return t; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
        public int GetSiblingIndex() { return parentTransform == null ? 0 : parentTransform.children.IndexOf(this); }
        public void SetAsLastSibling() { if (parentTransform != null) { parentTransform.children.Remove(this); parentTransform.children.Add(this); } }
        public void SetAsFirstSibling() { if (parentTransform != null) { parentTransform.children.Remove(this); parentTransform.children.Insert(0, this); } }

        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.children) if (c.name == part) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }
        public bool IsChildOf(Transform other) { for (Transform t = this; t != null; t = t.parentTransform) if (t == other) return true; return false; }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = p;
            p?.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            Engine.RefreshActivation(gameObject);
        }
        public void DetachChildren() { foreach (Transform c in children.ToArray()) c.SetParent(null, true); }

        static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }
        public Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

        public Vector3 right
        {
            get { return rotation * Vector3.right; }
            set { rotation = Quaternion.Euler(0f, 0f, Mathf.Atan2(value.y, value.x) * Mathf.Rad2Deg); }
        }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 local = localPosition + localRotation * Vector3.Scale(localScale, p);
            return parentTransform == null ? local : parentTransform.TransformPoint(local);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 local = (parentTransform == null ? p : parentTransform.InverseTransformPoint(p)) - localPosition;
            local = Quaternion.Inverse(localRotation) * local;
            return new Vector3(Div(local.x, localScale.x), Div(local.y, localScale.y), Div(local.z, localScale.z));
        }
        public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

        public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
        public void Translate(Vector3 translation, Space relativeTo) { position += relativeTo == Space.Self ? rotation * translation : translation; }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
        public void Translate(float x, float y, float z, Space relativeTo) { Translate(new Vector3(x, y, z), relativeTo); }

        public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }
        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Quaternion q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) localRotation = localRotation * q;
            else rotation = q * rotation;
        }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
        public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }
    }

    /// <summary>The Transform of a UI element.</summary>
    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta;
    }
}
