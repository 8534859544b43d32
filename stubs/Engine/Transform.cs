// Stand-in for UnityEngine.Transform and RectTransform (no engine here): a parent/child
// hierarchy whose world pose is composed from the parents' (no scale).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform parentTransform;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPositionValue;
        internal Quaternion localRotationValue = Quaternion.identity;

        public Transform parent { get => parentTransform; set => SetParent(value); }

        public void SetParent(Transform newParent)
        {
            if (newParent == parentTransform) return;
            bool was = gameObject.activeInHierarchy;
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            position = worldPosition;
            rotation = worldRotation;
            Runtime.ActivityChanged(gameObject, was);
        }

        public Transform root => parentTransform == null ? this : parentTransform.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        public Vector3 localPosition { get => localPositionValue; set => localPositionValue = value; }
        /// <summary>
        /// localRotation is internal here, so game code cannot reach it, unlike Unity, where it is
        /// public.
        /// </summary>
        internal Quaternion localRotation { get => localRotationValue; set => localRotationValue = value; }

        public Vector3 position
        {
            get => parentTransform == null ? localPositionValue : parentTransform.position + parentTransform.rotation * localPositionValue;
            set => localPositionValue = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotationValue : parentTransform.rotation * localRotationValue;
            set => localRotationValue = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotationValue.eulerAngles; set => localRotationValue = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;

        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));
        public void Rotate(Vector3 eulers) => localRotationValue = localRotationValue * Quaternion.Euler(eulers);

        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        public void Translate(Vector3 translation) => position += rotation * translation;

        public void LookAt(Vector3 worldPosition)
        {
            var direction = worldPosition - position;
            if (direction.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(direction);
        }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100f, 100f);

        public Vector2 anchoredPosition
        {
            // This is just the local x and y, with anchors and pivot ignored, unlike Unity, where
            // it is the pivot's offset from the anchor reference point.
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }
}
