using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GarteRen.WF.Controls.Win32;

namespace GarteRen.WF.Controls.Windows.Forms
{
	/// <summary>
	/// Helpers for TreeView: native double buffering, the look of the Windows Explorer tree and
	/// finding a node by the names (keys) of the nodes on its path.
	/// </summary>
	internal static class TreeViewEx
	{
		/// <summary>
		/// Turns the tree's own double buffering (TVS_EX_DOUBLEBUFFER) on or off.
		/// </summary>
		internal static void SetDoubleBuffered(TreeView treeView, bool value)
		{
			NativeMethods.SendMessage(new HandleRef(treeView, treeView.Handle), NativeMethods.TVM_SETEXTENDEDSTYLE,
				NativeMethods.TVS_EX_DOUBLEBUFFER, value ? NativeMethods.TVS_EX_DOUBLEBUFFER : 0);
		}

		/// <summary>
		/// Draws the tree with the theme of the Windows Explorer tree, or with the default theme.
		/// </summary>
		internal static void ChangeExplorerStyle(TreeView treeView, bool value)
		{
			NativeMethods.SetWindowTheme(new HandleRef(treeView, treeView.Handle), value ? "explorer" : null, null);
		}

		/// <summary>
		/// Follows keys from the root nodes down, each key being the Name of the node on the next
		/// level, and returns the node of the last key; null when a key is not found among the
		/// nodes loaded so far, or when there are no keys.
		/// </summary>
		internal static TreeNode FindNode(TreeView treeView, string[] keys, bool ignoreCase)
		{
			TreeNode node = null;
			TreeNodeCollection nodes = treeView.Nodes;
			StringComparison comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
			for (int i = 0; i < keys.Length; i++)
			{
				node = null;
				foreach (TreeNode child in nodes)
				{
					if (string.Equals(child.Name, keys[i], comparison))
					{
						node = child;
						break;
					}
				}
				if (node == null)
				{
					return null;
				}
				nodes = node.Nodes;
			}
			return node;
		}
	}
}
