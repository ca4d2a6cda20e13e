/*
 * Decides which tools an interaction handler may hold. CanEquip walks ToolRules in list order, and
 * the first rule whose type matches the tool decides. If no rule matches,
 * AllowOnlyWhitelistedTools decides. Validate and Cleanup both cast the worker to
 * InteractionHandler and judge its ActiveTool with CanEquip: Validate reports a breach, and
 * Cleanup dequips the tool locally.
 */
using System;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

[OldTypeName("FenrefenEngine.CommonToolPermissions", null)]
[Category(new string[] { "Permissions" })]
public class InteractionHandlerPermissions : PermissionsComponent
{
	public class ToolRule : SyncObject
	{
		public readonly SyncType Type;

		public readonly Sync<bool> IncludeDerived;

		public readonly Sync<bool> Allow;
	}

	public readonly Sync<bool> AllowOnlyWhitelistedTools;

	[OldName("TooltipRules")]
	public readonly SyncList<ToolRule> ToolRules;

	// Appends the rule at the end of the list, so any earlier rule that matches the same tool wins
	// over it.
	public ToolRule AddRule(Type type, bool includeDerived, bool allow)
	{
		ToolRule toolRule = ToolRules.Add();
		toolRule.Type.Value = type;
		toolRule.IncludeDerived.Value = includeDerived;
		toolRule.Allow.Value = allow;
		return toolRule;
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		// With no rules, this refuses every tool.
		AllowOnlyWhitelistedTools.Value = true;
	}

	public override bool ValidatesType(Type type)
	{
		return typeof(InteractionHandler).IsAssignableFrom(type);
	}

	public override PermissionViolationAction DefaultViolationAction => PermissionViolationAction.KickUser;

	public override bool Validate(User user, Worker worker)
	{
		InteractionHandler interactionHandler = (InteractionHandler)worker;
		// Peers without authority only judge handlers under their own local user.
		if (!base.World.IsAuthority && !interactionHandler.IsUnderLocalUser)
		{
			return true;
		}
		if (interactionHandler.Owner != user)
		{
			return true;
		}
		if (interactionHandler.ActiveTool != null && !CanEquip(interactionHandler.ActiveTool))
		{
			return false;
		}
		return true;
	}

	public override void Cleanup(User user, Worker worker)
	{
		InteractionHandler interactionHandler = (InteractionHandler)worker;
		if (interactionHandler.ActiveTool != null && !CanEquip(interactionHandler.ActiveTool))
		{
			interactionHandler.Dequip(localOnly: true);
		}
	}

	public bool CanEquip(ITool tool)
	{
		Type type = tool.GetType();
		foreach (ToolRule toolRule in ToolRules)
		{
			// With IncludeDerived off, a tool whose type only derives from Type does not match,
			// and the loop moves on.
			bool ruleMatches = ((!toolRule.IncludeDerived) ? (type == toolRule.Type.Value) : type.InheritsFrom(toolRule.Type.Value));
			if (ruleMatches)
			{
				return toolRule.Allow.Value;
			}
		}
		return !AllowOnlyWhitelistedTools.Value;
	}
}
