// Stand-in for Unity's Transform.
// It turns about the y axis alone, the only axis that the game turns about.
using System;
using System.Collections.Generic;

namespace UnityEngine;

/// <summary>
/// Place of a GameObject in the hierarchy and in the world; a child follows its parent's
/// position and turn.
/// </summary>
public class Transform : Component
{
    internal readonly List<Transform> children = new List<Transform>();

    /// <summary>
    /// The local turn about the y axis, in degrees, that DOLocalRotate turns.
    /// </summary>
    internal float localYaw;
    private Transform parentTransform;

    public Transform parent
    {
        get
        {
            return this.parentTransform;
        }
        set
        {
            this.SetParent(value);
        }
    }

    public Vector3 localPosition
    {
        get; set;
    }

    public int childCount
    {
        get
        {
            return this.children.Count;
        }
    }

    public Vector3 position
    {
        get
        {
            return this.parent == null ? this.localPosition : this.parent.position + Turn(this.localPosition, this.parent.Yaw);
        }
        set
        {
            this.localPosition = this.parent == null ? value : Turn(value - this.parent.position, -this.parent.Yaw);
        }
    }

    private float Yaw
    {
        get
        {
            return this.localYaw + (this.parent == null ? 0 : this.parent.Yaw);
        }
    }

    public Transform GetChild(int index)
    {
        return this.children[index];
    }

    public Transform Find(string name)
    {
        return this.children.Find(child => child.name == name);
    }

    /// <summary>
    /// Keeps the world position and turn; behaviours hear OnEnable or OnDisable when the move
    /// changes whether they are active.
    /// </summary>
    public void SetParent(Transform parent)
    {
        var position = this.position;
        var yaw = this.Yaw;
        var wasActive = this.gameObject.activeInHierarchy;
        this.Link(parent);
        this.localYaw = yaw - (parent == null ? 0 : parent.Yaw);
        this.position = position;
        if (wasActive != this.gameObject.activeInHierarchy)
        {
            this.gameObject.Activate(!wasActive);
        }
    }

    /// <summary>
    /// Turns the position about a vertical axis through point, and the object with it.
    /// </summary>
    public void RotateAround(Vector3 point, Vector3 axis, float angle)
    {
        var degrees = angle * axis.y;
        this.position = point + Turn(this.position - point, degrees);
        this.localYaw += degrees;
    }

    /// <summary>
    /// Moves the transform under parent with its local values as they are.
    /// </summary>
    internal void Link(Transform parent)
    {
        if (this.parentTransform != null)
        {
            this.parentTransform.children.Remove(this);
        }
        this.parentTransform = parent;
        if (parent != null)
        {
            parent.children.Add(this);
        }
    }

    /// <summary>
    /// Turns a vector about the y axis by that many degrees.
    /// </summary>
    private static Vector3 Turn(Vector3 vector, float degrees)
    {
        var radians = degrees * Math.PI / 180;
        var cos = (float)Math.Cos(radians);
        var sin = (float)Math.Sin(radians);
        return new Vector3(vector.x * cos + vector.z * sin, vector.y, vector.z * cos - vector.x * sin);
    }
}
