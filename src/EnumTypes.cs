using System;
using Elements.Data;

#nullable enable
namespace FenrefenEngine;

/// <summary>
/// These data model enums are stored by value, so new members should be appended at the end rather
/// than inserted.
/// </summary>
[DataModelType]
public enum ActiveUserHandling
{
	Disabled,
	OnlyActiveUser,
	ActiveUserWhenPresent,
	ExcludeActiveUser
}

[DataModelType]
public enum AlphaHandling
{
	Opaque,
	AlphaClip,
	AlphaBlend
}

[DataModelType]
public enum AssetLoadState
{
	/// <summary>
	/// Asset instance was created, but no loading occurred yet.
	/// </summary>
	Created,
	/// <summary>
	/// Asset is currently loading.
	/// </summary>
	LoadStarted,
	/// <summary>
	/// Asset is partially loaded in and has displayable content.
	/// </summary>
	PartiallyLoaded,
	/// <summary>
	/// Asset has finished loading content.
	/// </summary>
	FullyLoaded,
	/// <summary>
	/// Asset has failed to load. Check <see cref="AssetData.LoadError"/> on the asset for details.
	/// </summary>
	Failed,
	/// <summary>
	/// Asset has been unloaded.
	/// </summary>
	Unloaded
}

[DataModelType]
public enum AssetToolReplacementMode
{
	Ray,
	Area,
	ObjectGlobal,
	SceneGlobal
}

[DataModelType]
public enum AssetType
{
	Static,
	Dynamic
}


[DataModelType]
public enum AudioDistanceSpace
{
	Local,
	Global
}

[DataModelType]
public enum AudioInputType
{
	Unknown,
	CaptureDevice,
	OutputDevice,
	Loopback,
	ApplicationLoopback
}

[DataModelType]
public enum AudioLoadMode
{
	Automatic,
	StreamFromFile,
	StreamFromMemory,
	FullyDecode
}

[DataModelType]
public enum AudioTypeGroup
{
	SoundEffect,
	Multimedia,
	Voice,
	UI
}

[DataModelType]
public enum Blend
{
	Zero,
	One,
	DstColor,
	SrcColor,
	OneMinusDstColor,
	SrcAlpha,
	OneMinusSrcColor,
	DstAlpha,
	OneMinusDstAlpha,
	SrcAlphaSaturate,
	OneMinusSrcAlpha
}

[DataModelType]
public enum BlendMode
{
	Opaque,
	Cutout,
	Alpha,
	Transparent,
	Additive,
	Multiply
}

[DataModelType]
public enum BlockType
{
	None,
	Avatar,
	Mutual
}

[DataModelType]
public enum BooleanSpatialVariableMode
{
	Any,
	All,
	XOR
}

[DataModelType]
public enum CameraPositioningMode
{
	SmoothFirstPerson,
	ThirdPerson,
	Group,
	World,
	Manual
}

[DataModelType]
public enum CharacterControllerParameter
{
	MaximumTractionSlope,
	MaximumSupportSlope,
	TractionSpeed,
	SlidingSpeed,
	TractionForce,
	SlidingForce,
	TractionJumpSpeed,
	SlidingJumpSpeed,
	MaximumGlueForce
}

public enum CloudProfile
{
	Production,
	ProductionDirect,
	Staging,
	Local
}


[DataModelType]
public enum CloudVariableChangeMode
{
	Ignore,
	WriteIfOwner,
	AlwaysWrite
}

[DataModelType]
public enum ColliderType
{
	NoCollision,
	Static,
	Trigger,
	StaticTrigger,
	StaticTriggerAuto,
	Active,
	CharacterController,
	HapticTrigger,
	HapticStaticTrigger,
	HapticStaticTriggerAuto,
	HapticSampler
}

[DataModelType]
[Flags]
public enum ColorMask : byte
{
	/// <summary>
	/// The bit values are fixed: R=8, G=4, B=2, A=1, so RGB=14 and RGBA=15.
	/// </summary>
	None = 0,
	A = 1,
	B = 2,
	G = 4,
	R = 8,
	RGB = R | G | B, // 14
	RGBA = R | G | B | A // 15
}

public enum ColorProfileRequirement
{
	Default,
	Required,
	NoChange
}

[DataModelType]
public enum ComponentHandling
{
	IfExists,
	AlwaysAdd,
	NeverAdd
}
