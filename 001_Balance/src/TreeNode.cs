/*
 * Keeps a value tree in which each node stores its value, an ordered list of children and a link
 * to its parent. Children are added through the parent so the Parent link is set, and Traverse
 * visits values depth first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

public class TreeNode<T>
{
    private readonly T _value;
    private readonly List<TreeNode<T>> _children = new List<TreeNode<T>>();

    /// <summary>
    /// Value stays default(T) for a node built this way.
    /// </summary>
    public TreeNode()
    {
    }

    public TreeNode(T value)
    {
        _value = value;
    }

    public TreeNode<T> this[int i] {
        get { return _children[i]; }
    }

    public TreeNode<T> Parent { get; private set; }

    public T Value { 
        get { return _value; } 
    }

    public ReadOnlyCollection<TreeNode<T>> Children {
        // A read-only wrapper over the live list, so later AddChild calls show through it.
        get { return _children.AsReadOnly(); }
    }

    public TreeNode<T> AddChild(T value)
    {
        var node = new TreeNode<T>(value) {Parent = this};
        _children.Add(node);
        return node;
    }

    public void AddChildRange(IEnumerable<T> values)
    {
        foreach (T value in values) {
            var node = new TreeNode<T>(value) { Parent = this };
            _children.Add(node);
        }
    }

    /// <summary>
    /// The removed node keeps its Parent reference.
    /// </summary>
    public bool RemoveChild(TreeNode<T> node)
    {
        return _children.Remove(node);
    }

    /// <summary>
    /// Visits a node before its children, children in insertion order.
    /// </summary>
    public void Traverse(Action<T> action)
    {
        action(Value);
        foreach (var child in _children)
            child.Traverse(action);
    }
}
