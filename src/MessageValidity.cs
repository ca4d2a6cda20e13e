/*
 * Three outcomes for a message: Valid is 0, Conflict 1, Ignore 2.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

public enum MessageValidity
{
	Valid,
	Conflict,
	Ignore
}
