/*
 * Declares how a watch window's tree grid views are filled and edited from outside. A view is
 * chosen by an int, and nodes cross the interface as IntPtr values, several of them named as GC
 * handles. The add methods return node IntPtrs that later calls take back, so a parent returned by
 * AddToTreeGridView can be passed as aParentVeeTreeNode to nest values beneath it. Nodes can also
 * be found by name, modified in place or deleted. AddFakeChild, HasFakeChild and
 * ClearFakeChildFlag work with a per-node flag, alongside NeedUpdateChildNode and its setter.
 */
using System;
using System.Collections;

namespace Agilent.Vee.Ide.Services
{
	public interface IWatchWindowInternal
	{
		IntPtr AddToTreeGridView(int aTreeGridView, IntPtr aParentVeeTreeNode, string aName, string aValue, string aType, bool readOnly);

		void DeleteAllValuesFromTreeView(int aTreeGridView);

		void ExpandNode(int aTreeGridView, IntPtr aTreeNode);

		IntPtr GetOptionalRootNodeNamed(int aTreeGridView, string nodeName);

		IntPtr GetOptionalChildNodeNamed(IntPtr aParentTreeNode, string nodeName);

		void DeleteRootNodeNamed(int aTreeGridView, string nodeName);

		/// <summary>
		/// Returns the deleted node's parent as an IntPtr, so a caller can keep working one level
		/// up without a separate lookup.
		/// </summary>
		IntPtr DeleteNodeAndReturnParentNode(IntPtr aTreeNode);

		int GetNumberChildNodes(IntPtr aTreeNode);

		void ModifyTreeNode(IntPtr aTreeNode, string newValue, string newType, bool newReadOnly);

		void ModifyChildNodeValueByIndex(IntPtr aTreeNode, string newValue, int index);

		void ModifyTreeNodeName(IntPtr aTreeNode, string newName);

		void TreeGridViewRefresh(int aTreeGridView);

		void DeleteNodesByNames(int aTreeGridView, string rootNodeName, string childNodeName);

		void DeleteChildNodes(IntPtr aExistingNodeGCHandle);

		bool NeedUpdateChildNode(IntPtr aParentVeeTreeNode);

		void SetNeedUpdateChildNodeFlag(IntPtr aParentVeeTreeNode, bool flag);

		IntPtr AddContainerToTreeGridView(int aTreeGridView, IntPtr aParentVeeTreeNode, string aName, string aValue, string aType, bool readOnly, int dataType, int icontype);

		void HighLightItem(int aTreeGridView, string rootNodeName, string childNodeName);

		void SetNodeIconType(IntPtr aExistingNodeGCHandle, int iconType);

		void SetNodeDataType(IntPtr aExistingNodeGCHandle, int dataType);

		void AddFakeChild(int aTreeGridView, IntPtr parentNodeGCHandle, int numChildNodes);

		bool HasFakeChild(IntPtr parentNodeGCHandle);

		void ClearFakeChildFlag(IntPtr parentNodeGCHandle);

		bool SetValueLimitsOfEnum(string[] fieldNames, int aTreeGridView);

		IntPtr AddDotNetObject(int aTreeGridView, IntPtr aParentVeeTreeNode, string nameString, ArrayList infoList, int iconType);

		void ModifyDotNetObject(int aTreeGridView, IntPtr aExistingVeeTreeNode, ArrayList infoList);

		void AddChildOfArray(IntPtr aParentVeeTreeNode, string typeString, int arraySize, int[] dimList, int dimension, bool readOnly, int dataType);

		void DisableWhenRunning(int windowType);
	}
}
