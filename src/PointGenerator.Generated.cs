using System;
using FenrefenEngine.ProtoFlux;
using FenrefenEngine.ProtoFlux.CoreNodes;
using System.Diagnostics.CodeAnalysis;
using Elements.Core;
using Elements.Data;
using FenrefenEngine;
using FenrefenEngine.CommonAvatar;
using FenrefenEngine.LogiX;
using FenrefenEngine.LogiX.Async;
using FenrefenEngine.LogiX.Audio;
using FenrefenEngine.LogiX.Animation;
using FenrefenEngine.LogiX.ReferenceNodes;
using FenrefenEngine.LogiX.Assets;
using FenrefenEngine.LogiX.Data;
using FenrefenEngine.LogiX.References;
using FenrefenEngine.LogiX.Display;
using FenrefenEngine.LogiX.Actions;
using FenrefenEngine.LogiX.WorldModel;
using FenrefenEngine.LogiX.Network;
using FenrefenEngine.LogiX.Operators;
using FenrefenEngine.LogiX.String;
using FenrefenEngine.LogiX.Control;
using FenrefenEngine.LogiX.Input;
using FenrefenEngine.LogiX.Math.Arithmetic;
using ProtoFlux.Core;
namespace FenrefenEngine;

partial class PointGenerator
{
	/// <summary>
	/// This class adds no sync members of its own.
	/// </summary>
	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
	}

	/// <summary>
	/// Only the inherited members exist, at 0-2. Any other index throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public override ISyncMember GetSyncMember(int index)
	{
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	/// <summary>
	/// Parameterless factory for this type.
	/// </summary>
	public  static PointGenerator __New()
	{
		return new PointGenerator();
	}
}
