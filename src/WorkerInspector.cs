using System;
using System.Reflection;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

/// <summary>
/// A panel with an editor for every sync member of one worker; a worker with a custom inspector
/// builds its own.
/// </summary>
[Category(new string[] { "Radiant UI/Inspectors" })]
public class WorkerInspector : Component
{
	protected readonly SyncRef<Worker> _targetWorker;

	public Worker TargetWorker => _targetWorker.Target;

	/// <summary>
	/// Builds an inspector canvas for the worker on the slot.
	/// </summary>
	public static WorkerInspector Create(Slot root, Worker worker, Predicate<ISyncMember> memberFilter = null)
	{
		WorkerInspector inspector = root.AttachComponent<WorkerInspector>();
		inspector._targetWorker.Target = worker;
		UIBuilder ui = new UIBuilder(root, 800f, 1200f, 0.0005f);
		RadiantUI_Constants.SetupEditorStyle(ui);
		ui.Canvas.MarkDeveloper();
		ui.Panel(RadiantUI_Constants.BG_COLOR);
		ui.ScrollArea();
		ui.VerticalLayout(4f, 8f, Alignment.TopLeft);
		ui.FitContent(SizeFit.Disabled, SizeFit.MinSize);
		ui.Style.MinHeight = 32f;
		ui.Text(worker.Name, bestFit: true, Alignment.MiddleLeft);
		if (worker is ICustomInspector customInspector)
		{
			customInspector.BuildInspectorUI(ui);
		}
		else
		{
			BuildInspectorUI(worker, ui, memberFilter);
		}
		return inspector;
	}

	/// <summary>
	/// One editor row per sync member, except those hidden from the inspector or filtered out.
	/// </summary>
	public static void BuildInspectorUI(Worker worker, UIBuilder ui, Predicate<ISyncMember> memberFilter = null)
	{
		for (int i = 0; i < worker.SyncMemberCount; i++)
		{
			ISyncMember member = worker.GetSyncMember(i);
			FieldInfo fieldInfo = worker.GetSyncMemberFieldInfo(i);
			if (member == null || fieldInfo?.GetCustomAttribute<HideInInspectorAttribute>() != null || (memberFilter != null && !memberFilter(member)))
			{
				continue;
			}
			SyncMemberEditorBuilder.Build(member, worker.GetSyncMemberName(i), fieldInfo, ui);
		}
	}
}
