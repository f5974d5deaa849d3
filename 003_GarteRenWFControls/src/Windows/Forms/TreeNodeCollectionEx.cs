using System;
using System.Windows.Forms;

namespace GarteRen.WF.Controls.Windows.Forms
{
	/// <summary>
	/// Helpers for the nodes of one level of a TreeView.
	/// </summary>
	internal static class TreeNodeCollectionEx
	{
		/// <summary>
		/// The first node whose Text is text, or null.
		/// </summary>
		internal static TreeNode FindText(TreeNodeCollection nodes, string text, bool ignoreCase)
		{
			StringComparison comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
			foreach (TreeNode node in nodes)
			{
				if (string.Equals(node.Text, text, comparison))
				{
					return node;
				}
			}
			return null;
		}
	}
}
