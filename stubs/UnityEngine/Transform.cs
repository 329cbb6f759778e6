// Stand-in for Unity's Transform (not rebuilt): world and local placement; children follow their parent.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform> ();
        internal Quaternion localRotation = Quaternion.identity;
        public Vector3 localPosition;

        /// <summary>
        /// World position here combines only the parent's rotation and position; Unity also applies
        /// each parent's scale, which this stub does not have.
        /// </summary>
        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.rotation * localPosition + parentTransform.position;
            set => localPosition = parentTransform == null ? value : parentTransform.rotation.inverse * (value - parentTransform.position);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : parentTransform.rotation.inverse * value;
        }

        public Vector3 eulerAngles => rotation.eulerAngles;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                parentTransform?.children.Remove (this);
                parentTransform = value;
                value?.children.Add (this);
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        public int childCount => children.Count;

        public Transform GetChild (int index) => children[index];

        public void Translate (Vector3 translation)
        {
            position += rotation * translation;
        }

        public void LookAt (Transform target)
        {
            rotation = Quaternion.LookRotation (target.position - position);
        }
    }
}
