/*
 * Declares shared delegate signatures for component events, asset gather progress and results,
 * button presses with an optional typed argument, component selection, audio buffers and asset
 * integration.
 */
using System;
using Elements.Assets;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

public delegate void ComponentEvent<C>(C component);

public delegate void AssetGatherProgress(Uri assetURL, long size, long bytesTransfered);

public delegate void AssetGatherEvent(Uri assetURL, string gatheredFile, string failReason);

[DataModelType]
public delegate void ButtonEventHandler(IButton button, ButtonEventData eventData);

[DataModelType]
public delegate void ButtonEventHandler<T>(IButton button, ButtonEventData eventData, T argument);

[DataModelType]
public delegate void ComponentSelectionHandler(ComponentSelector selector, Type selectedComponent);

/// <summary>
/// A ReadOnlySpan can't be stored, so a handler must read the buffer during the call.
/// </summary>
public delegate void AudioSamplesHandler(ReadOnlySpan<StereoSample> buffer);

public delegate void AssetIntegrated(bool environmentInstanceChanged);
