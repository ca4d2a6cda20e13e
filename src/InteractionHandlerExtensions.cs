/*
 * Extension helpers that find a user's interaction handlers and active tools and report whether
 * the user is touching or editing text.
 */
using System.Collections.Generic;
using Renderite.Shared;

namespace FenrefenEngine;

public static class InteractionHandlerExtensions
{
	public static ITool GetActiveTool(this User user)
	{
		// The left hand's tool wins when both hands hold one.
		return user?.GetInteractionHandler(Chirality.Left)?.ActiveTool ?? user?.GetInteractionHandler(Chirality.Right)?.ActiveTool;
	}

	public static IEnumerable<ITool> GetActiveTools(this User user)
	{
		foreach (ITool activeTool in user.GetActiveTools(Chirality.Left))
		{
			yield return activeTool;
		}
		foreach (ITool activeTool in user.GetActiveTools(Chirality.Right))
		{
			yield return activeTool;
		}
	}

	public static IEnumerable<ITool> GetActiveTools(this User user, Chirality chirality)
	{
		ITool tooltip = user?.GetInteractionHandler(chirality)?.ActiveTool;
		if (tooltip == null)
		{
			yield break;
		}
		do
		{
			yield return tooltip;
			// Walks nested multiplexers, yielding each level's active tool until one is not a
			// multiplexer or has none.
			tooltip = (tooltip as ToolMultiplexer)?.ActiveTool;
		}
		while (tooltip != null);
	}

	public static InteractionHandler GetInteractionHandler(this User user, Chirality side)
	{
		return user?.Root?.GetRegisteredComponent((InteractionHandler tool) => tool.Side.Value == side);
	}

	public static bool IsCurrentlyTouching(this User user)
	{
		return user?.Root?.GetRegisteredComponent((InteractionHandler tool) => tool.Laser?.TouchSource?.IsTouchEventRunning ?? false) != null;
	}

	public static bool IsDirectlyInteracting(this User user)
	{
		if (user.IsCurrentlyTouching())
		{
			return true;
		}
		// An active text editor counts only while an edit event is running.
		if (user.GetActiveFocus() is TextEditor { EditEventRunning: not false })
		{
			return true;
		}
		return false;
	}

	public static InteractionHandler FindInteractionHandler(this Component source)
	{
		if (source is InteractionHandler result)
		{
			return result;
		}
		// Searches the slot's parents or children, then a relay's common tool.
		InteractionHandler interactionHandler = source.Slot.FindInteractionHandler();
		if (interactionHandler != null)
		{
			return interactionHandler;
		}
		// In screen mode, falls back to the local user's handler on the primary hand.
		if (source.InputInterface.ScreenActive)
		{
			return source.LocalUserRoot.GetRegisteredComponent((InteractionHandler t) => t.Side.Value == source.InputInterface.PrimaryHand);
		}
		return null;
	}

	public static InteractionHandler FindInteractionHandler(this Slot source)
	{
		return source.GetComponentInParentsOrChildren<InteractionHandler>() ?? source.GetComponentInParents<InteractionHandlerRelay>()?.CommonTool.Target;
	}
}
