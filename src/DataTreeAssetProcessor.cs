/*
 * Rewrites the URLs held in a saved graph's URL nodes, replacing each URL the subclass selects
 * with a new one. A nested data tree in a supported format is loaded and processed recursively,
 * and the new URL of that processed sub-graph replaces the original. Any other selected URL goes
 * to ProcessAsset. Results are cached per instance, so a repeated URL is handled once.
 * PreprocessGraph runs first and supplies the graph's new URL, and PostprocessGraph runs only
 * after every node has been rewritten.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

public abstract class DataTreeAssetProcessor
{
	/// <summary>
	/// Maps each original URL to its replacement. It is shared by recursive calls and by later
	/// calls on the same instance.
	/// </summary>
	private Dictionary<Uri, Uri> processedAssets = new Dictionary<Uri, Uri>();

	protected async Task<Uri> Process(SavedGraph graph, Uri graphUrl)
	{
		Uri newGraphUrl = await PreprocessGraph(graph, graphUrl).ConfigureAwait(continueOnCapturedContext: false);
		foreach (DataTreeValue urlNode in graph.URLNodes)
		{
			Uri url = urlNode.Extract<Uri>();
			if (!ShouldProcess(url))
			{
				continue;
			}
			// The cache is keyed by the original URL, so a URL appearing in several nodes is
			// processed once.
			if (!processedAssets.TryGetValue(url, out var newUrl))
			{
				if (DataTreeConverter.IsSupportedFormat(url.AbsolutePath))
				{
					string file = await Gather(url).ConfigureAwait(continueOnCapturedContext: false);
					if (file != null)
					{
						DataTreeDictionary subGraph = DataTreeConverter.Load(file, url);
						// The sub-graph is processed under its own URL, and the new URL it returns
						// replaces the node's value.
						newUrl = await Process(new SavedGraph(subGraph), url).ConfigureAwait(continueOnCapturedContext: false);
					}
					else
					{
						UniLog.Warning($"Could not gather file for URL: {url}, cannot process nested data tree", stackTrace: false);
						// A nested tree that cannot be gathered keeps its original URL.
						newUrl = url;
					}
				}
				else
				{
					newUrl = await ProcessAsset(url).ConfigureAwait(continueOnCapturedContext: false);
				}
				// The result is cached after processing, so a URL that is still being processed
				// recursively has no cache entry yet.
				processedAssets[url] = newUrl;
			}
			urlNode.UpdateValue(newUrl);
		}
		await PostprocessGraph(graph, graphUrl, newGraphUrl).ConfigureAwait(continueOnCapturedContext: false);
		return newGraphUrl;
	}

	protected abstract Task<Uri> PreprocessGraph(SavedGraph graph, Uri oldGraphUrl);

	protected abstract Task PostprocessGraph(SavedGraph graph, Uri oldGraphUrl, Uri newGraphUrl);

	protected abstract bool ShouldProcess(Uri uri);

	protected abstract Task<Uri> ProcessAsset(Uri uri);

	protected abstract Task<string> Gather(Uri uri);
}
