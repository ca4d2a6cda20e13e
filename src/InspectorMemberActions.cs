/*
 * Builds and serves the context menu for one inspected sync member. Pressed reads Member and adds
 * only the items that apply: breaking or opening a link or drive, resetting a field to its type's
 * default, vector operations, and blendshape operations when the member is a weight in a
 * SkinnedMeshRenderer's BlendShapeWeights list. Each item calls one of the sync-method handlers
 * below. These act on Member.Target, create an undo point before changing a field's value, and
 * close this component's context menu.
 */
using System;
using SkyFrost.Base;
using Elements;
using Elements.Core;
using FenrefenEngine.Undo;
using FenrefenEngine.UIX;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

namespace FenrefenEngine;

[Category("Hidden")]
public class InspectorMemberActions : Component, IButtonPressReceiver
{
	public readonly SyncRef<ISyncMember> Member;

	/// <summary>
	/// Non-null only when the member's parent is the BlendShapeWeights list of the renderer two
	/// levels up. Otherwise it is null, which hides the blendshape items and makes the blendshape
	/// handlers do nothing.
	/// </summary>
	private SkinnedMeshRenderer SkinnedMesh => Member.Target?.Parent?.Parent switch
	{
		SkinnedMeshRenderer skinnedMeshRenderer when Member.Target.Parent == skinnedMeshRenderer.BlendShapeWeights => skinnedMeshRenderer, 
		_ => null, 
	};

	/// <summary>
	/// The member's position within BlendShapeWeights, used as the blendshape index by the renderer
	/// operations.
	/// </summary>
	private int BlendshapeIndex
	{
		get
		{
			if (SkinnedMesh == null)
			{
				throw new InvalidOperationException("This can only be read when the target member is a blendshape weight");
			}
			return SkinnedMesh.BlendShapeWeights.IndexOfElement((Sync<float>)(object)Member.Target);
		}
	}

	public void Pressed(IButton button, ButtonEventData eventData)
	{
		if (Member.Target != null)
		{
			// The link, drive and field checks use the member that was set at press time, captured
			// before the await.
			ISyncMember target = Member.Target;
			StartTask(async delegate
			{
				ContextMenu contextMenu = await LocalUser.OpenContextMenu(this, eventData.source.Slot);
				if (target.IsLinked || target.IsDriven)
				{
					contextMenu.AddItem("Inspector.Member.BreakLinkDrive".AsLocaleKey(), null, RadiantUI_Constants.Hero.RED, BreakLinkDrive);
					contextMenu.AddItem("Inspector.Member.OpenLinkDrive".AsLocaleKey(), null, RadiantUI_Constants.Hero.CYAN, OpenLinkDriveSource);
				}
				if (target is IField field)
				{
					contextMenu.AddItem("Inspector.Member.ResetToDefault".AsLocaleKey(), null, RadiantUI_Constants.Hero.ORANGE, ResetField);
					if (field.ValueType.IsVectorType())
					{
						if (field.ValueType.IsNumericVectorType())
						{
							contextMenu.AddItem("Inspector.Member.Normalize".AsLocaleKey(), null, RadiantUI_Constants.Hero.CYAN, Normalize);
						}
						contextMenu.AddItem("Inspector.Member.SetAllToAvg".AsLocaleKey(), null, RadiantUI_Constants.Hero.YELLOW, SetAllToAvg);
						// Adds one item per vector dimension; for example, i = 1 gives the key
						// Inspector.Member.SetAllToY and the colour green, and passes 1 to
						// SetAllToComponent as the element index.
						for (int i = 0; i < field.ValueType.GetVectorDimensions(); i++)
						{
							contextMenu.AddItem($"Inspector.Member.SetAllTo{"XYZW"[i]}".AsLocaleKey(), null, i switch
							{
								0 => colorX.Red, 
								1 => colorX.Green, 
								2 => colorX.Blue, 
								3 => colorX.White, 
								_ => colorX.Black, 
							}).Button.SetupAction(SetAllToComponent, i);
						}
					}
				}
				if (SkinnedMesh != null)
				{
					contextMenu.AddItem("Inspector.Member.BakeBlendshape".AsLocaleKey(), null, RadiantUI_Constants.Hero.PURPLE, BakeBlendshape);
					contextMenu.AddItem("Inspector.Member.RemoveBlendshape".AsLocaleKey(), null, RadiantUI_Constants.Hero.ORANGE, RemoveBlendshape);
					contextMenu.AddItem("Inspector.Member.SplitBlendshape.X".AsLocaleKey(), null, RadiantUI_Constants.Hero.RED, SplitBlendshapeX);
					contextMenu.AddItem("Inspector.Member.SplitBlendshape.Y".AsLocaleKey(), null, RadiantUI_Constants.Hero.GREEN, SplitBlendshapeY);
					contextMenu.AddItem("Inspector.Member.SplitBlendshape.Z".AsLocaleKey(), null, RadiantUI_Constants.Hero.CYAN, SplitBlendshapeZ);
					contextMenu.AddItem("Inspector.Member.SplitBlendshapeToStaticMesh".AsLocaleKey(), null, RadiantUI_Constants.Hero.YELLOW, SplitBlendshapeToStaticMesh);
				}
			});
		}
	}

	/// <summary>
	/// Pressing and Released are left empty; only Pressed opens the menu.
	/// </summary>
	public void Pressing(IButton button, ButtonEventData eventData)
	{
	}

	public void Released(IButton button, ButtonEventData eventData)
	{
	}

	[SyncMethod(typeof(Delegate), null)]
	private void ResetField(IButton button, ButtonEventData eventData)
	{
		if (Member.Target is IField field)
		{
			// The undo point is created before assigning so that it captures the value being
			// replaced; its description is the localized menu label.
			field.CreateUndoPoint().Description = this.GetLocalized("Inspector.Member.ResetToDefault".AsLocaleKey());
			field.BoxedValue = Coder.GetDefault(field.ValueType);
		}
		ContextMenuExtensions.CloseContextMenu(LocalUser, this);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void BreakLinkDrive(IButton button, ButtonEventData eventData)
	{
		Member.Target.ActiveLink?.ReleaseLink(true);
		ContextMenuExtensions.CloseContextMenu(LocalUser, this);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OpenLinkDriveSource(IButton button, ButtonEventData eventData)
	{
		IWorldElement worldElement = Member.Target.ActiveLink;
		// Walks up from the active link to the component that owns it, else to the nearest worker,
		// else keeps the link itself.
		worldElement = (worldElement?.FindNearestParent<Component>() ?? worldElement?.FindNearestParent<Worker>()) ?? worldElement;
		// Passing true opens only the worker, with this component's slot as the fallback parent.
		InspectorHelper.OpenInspectorForTarget(worldElement, Slot, true);
		ContextMenuExtensions.CloseContextMenu(LocalUser, this);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void Normalize(IButton button, ButtonEventData eventData)
	{
		if (Member.Target is IField field)
		{
			// Pressed only offers Normalize when the value type is a numeric vector, which this
			// cast relies on.
			INumericVector numericVector = (INumericVector)field.BoxedValue;
			field.CreateUndoPoint();
			field.BoxedValue = numericVector.Normalized;
		}
		ContextMenuExtensions.CloseContextMenu(LocalUser, this);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void SetAllToAvg(IButton button, ButtonEventData eventData)
	{
		if (Member.Target is IField field)
		{
			IVector item = (IVector)field.BoxedValue;
			field.CreateUndoPoint();
			field.BoxedValue = item.GetWithElementsAveraged();
		}
		ContextMenuExtensions.CloseContextMenu(LocalUser, this);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void SetAllToComponent(IButton button, ButtonEventData eventData, int element)
	{
		if (Member.Target is IField field)
		{
			IVector item = (IVector)field.BoxedValue;
			field.CreateUndoPoint();
			field.BoxedValue = item.GetWithAllElementsSetTo(element);
		}
		ContextMenuExtensions.CloseContextMenu(LocalUser, this);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void BakeBlendshape(IButton button, ButtonEventData eventData)
	{
		// The menu is closed first. The renderer operation then runs as a global task, and
		// BlendshapeIndex is evaluated inside that task rather than at click time.
		ContextMenuExtensions.CloseContextMenu(LocalUser, this);
		if (SkinnedMesh != null)
		{
			SkinnedMeshRenderer target = SkinnedMesh;
			this.StartGlobalTask(async () => await target.BakeBlendshape(BlendshapeIndex));
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void RemoveBlendshape(IButton button, ButtonEventData eventData)
	{
		ContextMenuExtensions.CloseContextMenu(LocalUser, this);
		if (SkinnedMesh != null)
		{
			SkinnedMeshRenderer target = SkinnedMesh;
			this.StartGlobalTask(async () => await target.RemoveBlendshape(BlendshapeIndex));
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void SplitBlendshapeToStaticMesh(IButton button, ButtonEventData eventData)
	{
		ContextMenuExtensions.CloseContextMenu(LocalUser, this);
		if (SkinnedMesh != null)
		{
			SkinnedMeshRenderer target = SkinnedMesh;
			this.StartGlobalTask(async () => await target.SplitBlendshapeIntoStaticMesh(BlendshapeIndex));
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void SplitBlendshapeX(IButton button, ButtonEventData eventData)
	{
		this.SplitBlendshape(Axis3D.X);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void SplitBlendshapeY(IButton button, ButtonEventData eventData)
	{
		this.SplitBlendshape(Axis3D.Y);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void SplitBlendshapeZ(IButton button, ButtonEventData eventData)
	{
		this.SplitBlendshape(Axis3D.Z);
	}

	/// <summary>
	/// Shared by the three axis handlers; the fixed numeric and suffix arguments are passed
	/// unchanged to SplitBlenshapeAlongAxis.
	/// </summary>
	private void SplitBlendshape(Axis3D axis)
	{
		ContextMenuExtensions.CloseContextMenu(LocalUser, this);
		if (SkinnedMesh != null)
		{
			SkinnedMeshRenderer target = SkinnedMesh;
			this.StartGlobalTask(async () => await target.SplitBlenshapeAlongAxis(BlendshapeIndex, axis, 0f, 1e-05f, ".L", ".R"));
		}
	}
}
