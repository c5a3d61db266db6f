// Stand-in for Unity's Transform and RectTransform: a hierarchy of positions, rotations and scales.
using System.Collections.Generic;

namespace UnityEngine {

	public class Transform : Component {

		public Vector3 localPosition;

		public Quaternion localRotation = Quaternion.identity;

		public Vector3 localScale = new Vector3(1, 1, 1);

		Transform parent_transform;

		internal List<Transform> children = new List<Transform>();

		// Setting the parent keeps the world position and rotation.
		public Transform parent {
			get { return parent_transform; }
			// Unlike Unity, which also adjusts localScale to keep the world scale, localScale is
			// left as set, so under a parent scaled by 2 the object's world scale doubles.
			set {
				Vector3 world_position = position;
				Quaternion world_rotation = rotation;
				if(!(parent_transform is null)) parent_transform.children.Remove(this);
				parent_transform = value;
				if(!(value is null)) value.children.Add(this);
				position = world_position;
				rotation = world_rotation;
			}
		}

		internal Vector3 lossy_scale {
			get { return parent_transform is null ? localScale : Vector3.Scale(parent_transform.lossy_scale, localScale); }
		}

		public Vector3 position {
			get { return parent_transform is null ? localPosition : parent_transform.position + parent_transform.rotation * Vector3.Scale(parent_transform.lossy_scale, localPosition); }
			set {
				if(parent_transform is null){
					localPosition = value;
					return;
				}
				Vector3 scale = parent_transform.lossy_scale;
				Vector3 p = Quaternion.Inverse(parent_transform.rotation) * (value - parent_transform.position);
				localPosition = new Vector3(p.x / scale.x, p.y / scale.y, p.z / scale.z);
			}
		}

		public Quaternion rotation {
			get { return parent_transform is null ? localRotation : parent_transform.rotation * localRotation; }
			set { localRotation = parent_transform is null ? value : Quaternion.Inverse(parent_transform.rotation) * value; }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }

		public void LookAt(Vector3 world_position){
			Vector3 d = (world_position - position).normalized;
			rotation = Quaternion.Euler(-Mathf.Asin(d.y) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}
	}

	public class RectTransform : Transform {}
}
