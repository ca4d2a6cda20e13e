/*
 * A hook given root before duplication; it returns an action for afterwards through onDuplicated.
 */
using Elements.Core;
using Elements.Data;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenrefenEngine;

public interface IDuplicationHandler
{
	void OnBeforeDuplicate(Slot root, out Action onDuplicated);
}
