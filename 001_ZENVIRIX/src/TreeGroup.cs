using UnityEngine;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// The bone hierarchy of a model as a tree, so that a hit bone can find the bones around it,
/// nearest first.
/// </summary>
public class TreeGroup
{
	public class TreeNode
	{
		public Transform Value;
		public TreeNode Parent;
		public List<TreeNode> Children = new List<TreeNode>();

		public TreeNode(Transform value, TreeNode parent)
		{
			Value = value;
			Parent = parent;
		}
	}

	private TreeNode rootTreeNode;
	private Dictionary<Transform, TreeNode> nodes = new Dictionary<Transform, TreeNode>();

	public TreeNode RootTreeNode { get { return rootTreeNode; } }

	public void SetRootBone(Transform root)
	{
		nodes.Clear();
		rootTreeNode = new TreeNode(root, null);
		nodes[root] = rootTreeNode;
	}

	/// <summary>
	/// Adds every transform under bone to the tree, depth first.
	/// </summary>
	public void BuildingBoneTree(Transform bone)
	{
		TreeNode parentNode;
		if (!nodes.TryGetValue(bone, out parentNode))
			return;

		for (int i = 0; i < bone.childCount; ++i)
		{
			Transform child = bone.GetChild(i);
			TreeNode childNode = new TreeNode(child, parentNode);
			parentNode.Children.Add(childNode);
			nodes[child] = childNode;
			BuildingBoneTree(child);
		}
	}

	public void DebugTraceTree()
	{
		if (rootTreeNode == null)
			return;

		StringBuilder sb = new StringBuilder();
		TraceNode(rootTreeNode, 0, sb);
		Debug.Log(sb.ToString());
	}

	void TraceNode(TreeNode node, int depth, StringBuilder sb)
	{
		sb.Append(' ', depth * 2).Append(node.Value.name).Append('\n');
		foreach (TreeNode child in node.Children)
			TraceNode(child, depth + 1, sb);
	}

	/// <summary>
	/// The bones reachable from the hit bone through parents and children, in order of distance
	/// (the hit bone first, at distance 0). An unknown bone gives an empty list.
	/// </summary>
	public List<WeightNodeInfo<Transform>> FindBonesByImpact(Transform hitBone)
	{
		List<WeightNodeInfo<Transform>> result = new List<WeightNodeInfo<Transform>>();
		TreeNode start;
		if (hitBone == null || !nodes.TryGetValue(hitBone, out start))
			return result;

		HashSet<TreeNode> visited = new HashSet<TreeNode>();
		Queue<WeightNodeInfo<TreeNode>> queue = new Queue<WeightNodeInfo<TreeNode>>();
		queue.Enqueue(new WeightNodeInfo<TreeNode>(start, 0));
		visited.Add(start);

		while (queue.Count > 0)
		{
			WeightNodeInfo<TreeNode> current = queue.Dequeue();
			result.Add(new WeightNodeInfo<Transform>(current.Value.Value, current.Dist));

			if (current.Value.Parent != null && visited.Add(current.Value.Parent))
				queue.Enqueue(new WeightNodeInfo<TreeNode>(current.Value.Parent, current.Dist + 1));

			foreach (TreeNode child in current.Value.Children)
			{
				if (visited.Add(child))
					queue.Enqueue(new WeightNodeInfo<TreeNode>(child, current.Dist + 1));
			}
		}
		return result;
	}
}
