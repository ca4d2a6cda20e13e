// Stand-in for the MediaMTX API client's PathConf: the configuration of one streaming path.
using System.Collections.Generic;
using MediaMTX.API.Client;

namespace MediaMTX.API.Model;

/// <summary>
/// The constructor takes every path setting the server knows, in the server's order; the engine
/// passes them all unset, so the stand-in keeps none of them. The settings the engine assigns
/// afterwards are the properties.
/// </summary>
public class PathConf
{
	public string Source { get; set; }

	public RTSPTransport? RtspTransport { get; set; }

	/// <summary>
	/// Where readers are sent when Source is "redirect".
	/// </summary>
	public string SourceRedirect { get; set; }

	public bool? AlwaysAvailable { get; set; }

	public List<AlwaysAvailableTrack> AlwaysAvailableTracks { get; set; }

	public PathConf(
		Option<bool?> setting1,
		Option<string> setting2,
		Option<List<AlwaysAvailableTrack>> setting3,
		Option<bool?> setting4,
		Option<string> setting5,
		Option<long?> setting6,
		Option<int?> setting7,
		Option<string> setting8,
		Option<bool?> setting9,
		Option<bool?> setting10,
		Option<List<string>> setting11,
		Option<string> setting12,
		Option<string> setting13,
		Option<List<string>> setting14,
		Option<string> setting15,
		Option<string> setting16,
		Option<bool?> setting17,
		Option<string> setting18,
		Option<RecordFormat?> setting19,
		Option<string> setting20,
		Option<string> setting21,
		Option<string> setting22,
		Option<string> setting23,
		Option<string> setting24,
		Option<List<double>> setting25,
		Option<string> setting26,
		Option<string> setting27,
		Option<string> setting28,
		Option<string> setting29,
		Option<int?> setting30,
		Option<double?> setting31,
		Option<int?> setting32,
		Option<string> setting33,
		Option<double?> setting34,
		Option<string> setting35,
		Option<double?> setting36,
		Option<string> setting37,
		Option<double?> setting38,
		Option<int?> setting39,
		Option<double?> setting40,
		Option<bool?> setting41,
		Option<bool?> setting42,
		Option<string> setting43,
		Option<string> setting44,
		Option<int?> setting45,
		Option<int?> setting46,
		Option<int?> setting47,
		Option<double?> setting48,
		Option<string> setting49,
		Option<int?> setting50,
		Option<string> setting51,
		Option<string> setting52,
		Option<string> setting53,
		Option<string> setting54,
		Option<double?> setting55,
		Option<bool?> setting56,
		Option<double?> setting57,
		Option<int?> setting58,
		Option<string> setting59,
		Option<string> setting60,
		Option<string> setting61,
		Option<bool?> setting62,
		Option<string> setting63,
		Option<bool?> setting64,
		Option<int?> setting65,
		Option<string> setting66,
		Option<int?> setting67,
		Option<bool?> setting68,
		Option<bool?> setting69,
		Option<string> setting70,
		Option<RTSPRangeType?> setting71,
		Option<RTSPTransport?> setting72,
		Option<int?> setting73,
		Option<List<int>> setting74,
		Option<string> setting75,
		Option<string> setting76,
		Option<bool?> setting77,
		Option<string> setting78,
		Option<string> setting79,
		Option<bool?> setting80,
		Option<string> setting81,
		Option<string> setting82,
		Option<bool?> setting83,
		Option<string> setting84,
		Option<bool?> setting85,
		Option<string> setting86,
		Option<string> setting87,
		Option<string> setting88,
		Option<string> setting89,
		Option<string> setting90,
		Option<bool?> setting91,
		Option<string> setting92,
		Option<bool?> setting93,
		Option<string> setting94,
		Option<string> setting95,
		Option<RTSPTransport?> setting96,
		Option<string> setting97,
		Option<string> setting98,
		Option<string> setting99,
		Option<bool?> setting100,
		Option<string> setting101,
		Option<string> setting102,
		Option<string> setting103,
		Option<string> setting104)
	{
	}
}
