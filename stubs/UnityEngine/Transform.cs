// Stand-in for the Unity engine (UnityEngine): Transform (hierarchy, position, rotation, scale).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Transform : Component
	{
		[NonSerialized] internal Transform parentT;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent
		{
			get { return parentT; }
			set { Reparent(value); }
		}

		public Transform root
		{
			get
			{
				Transform t = this;
				while (!(t.parentT is null))
				{
					t = t.parentT;
				}
				return t;
			}
		}

		public Vector3 lossyScale
		{
			get
			{
				return parentT is null ? localScale : Vector3.Scale(parentT.lossyScale, localScale);
			}
		}

		public Vector3 position
		{
			get
			{
				return parentT is null ? localPosition : parentT.position + parentT.rotation * Vector3.Scale(localPosition, parentT.lossyScale);
			}
			set
			{
				localPosition = parentT is null ? value : Divide(Quaternion.Inverse(parentT.rotation) * (value - parentT.position), parentT.lossyScale, localPosition);
			}
		}

		public Quaternion rotation
		{
			get
			{
				return parentT is null ? localRotation : parentT.rotation * localRotation;
			}
			set
			{
				localRotation = parentT is null ? value : Quaternion.Inverse(parentT.rotation) * value;
			}
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		static Vector3 Divide(Vector3 a, Vector3 b, Vector3 fallback)
		{
			return new Vector3(b.x != 0 ? a.x / b.x : fallback.x, b.y != 0 ? a.y / b.y : fallback.y, b.z != 0 ? a.z / b.z : fallback.z);
		}

		void Reparent(Transform p)
		{
			if (ReferenceEquals(p, parentT))
			{
				return;
			}
			for (Transform t = p; !(t is null); t = t.parentT)
			{
				if (ReferenceEquals(t, this))
				{
					Debug.LogError("Cannot make " + name + " a child of itself");
					return;
				}
			}
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			Vector3 worldScale = lossyScale;
			if (!(parentT is null))
			{
				parentT.children.Remove(this);
			}
			parentT = p;
			if (!(p is null))
			{
				p.children.Add(this);
				localScale = Divide(worldScale, p.lossyScale, localScale);
			}
			else
			{
				localScale = worldScale;
			}
			position = worldPosition;
			rotation = worldRotation;
			if (!(p is null) && p.owner.isPrefab != owner.isPrefab)
			{
				EngineHost.SetPrefab(owner, p.owner.isPrefab);
			}
			EngineHost.Refresh(owner);
		}
	}
}
