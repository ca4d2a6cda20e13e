// Stands in for the physics engine (BepuPhysics): the version the engine logs at start-up names this
// stand-in.
using System.Reflection;

[assembly: AssemblyInformationalVersion("1.0.0-stand-in")]
