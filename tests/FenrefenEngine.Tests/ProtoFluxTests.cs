using System;
using System.Linq;
using System.Threading.Tasks;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes;
using FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine;
using FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Operators;
using Xunit;

namespace FenrefenEngine.Tests;

/// <summary>A component whose sync methods the method proxy tests call.</summary>
public class ProtoFluxCallTarget : Component
{
	public readonly Sync<int> Calls;

	public readonly Sync<int> Total;

	[SyncMethod(typeof(Action))]
	public void Call()
	{
		Calls.Value++;
	}

	[SyncMethod(typeof(Action<int>))]
	public void Add(int amount)
	{
		Total.Value += amount;
	}

	[SyncMethod(typeof(Action<string>))]
	public void Name(string name)
	{
		Slot.Name = name;
	}

	/// <summary>Counted outside the sync members: the call finishes on another thread.</summary>
	public int LaterCalls;

	[SyncMethod(typeof(Func<Task>))]
	public async Task CallLater()
	{
		await Task.Yield();
		System.Threading.Interlocked.Increment(ref LaterCalls);
	}
}

public class ProtoFluxTests
{
	/// <summary>
	/// An initialized engine (which loads the node plug-ins and registers the node components once
	/// per process; the wires' meshes and materials ask its render system) and a local world.
	/// </summary>
	private static World NewWorld()
	{
		Engine engine = new Engine();
		engine.Initialize(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "FenrefenEngineTests", Guid.NewGuid().ToString("N")), new LaunchOptions()).GetAwaiter().GetResult();
		return engine.WorldManager.StartLocal();
	}

	private static T Node<T>(Slot root, string name) where T : ProtoFluxNode, new()
	{
		return root.AddSlot(name).AttachComponent<T>();
	}

	private static ValueConstant<T> Constant<T>(Slot root, T value) where T : unmanaged
	{
		ValueConstant<T> node = Node<ValueConstant<T>>(root, "Input");
		node.Value.Value = value;
		return node;
	}

	private static void Trigger(Slot root, DynamicImpulseReceiver receiver, string tag)
	{
		ObjectConstant<string> tagNode = Node<ObjectConstant<string>>(root, "Tag");
		tagNode.Value.Value = tag;
		receiver.Tag.Target = tagNode;
	}

	[Fact]
	public void GroupJob_ConnectedNodesBuildOneGroupThatComputesAndDrivesAField()
	{
		World world = NewWorld();
		Slot root = world.AddSlot("Flux");
		TestComponent target = root.AttachComponent<TestComponent>();
		ValueConstant<float> a = Constant(root, 2f);
		ValueAdd<float> add = Node<ValueAdd<float>>(root, "Add");
		add.A.Target = a;
		add.B.Target = Constant(root, 3f);
		ValueMul<float> mul = Node<ValueMul<float>>(root, "Mul");
		mul.A.Target = add;
		mul.B.Target = Constant(root, 10f);
		ValueFieldDrive<float> drive = Node<ValueFieldDrive<float>>(root, "Drive");
		drive.Value.Target = mul;
		Assert.True(drive.TrySetRootTarget(target.Value));

		world.Update();
		Assert.True(drive.IsBuilt);
		Assert.Same(add.Group, drive.Group);
		Assert.Equal(5, drive.Group.Nodes.Count);
		Assert.Equal(50f, target.Value.Value);

		a.Value.Value = 7f;
		world.Update();
		Assert.Equal(100f, target.Value.Value);

		target.Value.Value = 1f;
		Assert.Equal(100f, target.Value.Value);
	}

	[Fact]
	public void GroupJob_UnconnectedNodesGetGroupsOfTheirOwnAndRemovingALinkSplitsThem()
	{
		World world = NewWorld();
		Slot root = world.AddSlot("Flux");
		ValueConstant<int> a = Constant(root, 1);
		ValueRelay<int> relay = Node<ValueRelay<int>>(root, "Relay");
		ValueConstant<int> other = Constant(root, 2);
		relay.Input.Target = a;
		world.Update();
		Assert.Same(a.Group, relay.Group);
		Assert.NotSame(a.Group, other.Group);

		relay.Input.Target = null;
		world.Update();
		Assert.NotSame(a.Group, relay.Group);
		Assert.True(a.IsBuilt && relay.IsBuilt);
	}

	[Fact]
	public void SourceJob_ASourceReadsAFieldThroughItsGlobalAndFollowsIt()
	{
		World world = NewWorld();
		Slot root = world.AddSlot("Flux");
		TestComponent first = root.AttachComponent<TestComponent>();
		TestComponent second = root.AttachComponent<TestComponent>();
		TestComponent target = root.AttachComponent<TestComponent>();
		first.Value.Value = 4f;
		second.Value.Value = 9f;
		ValueSource<float> source = Node<ValueSource<float>>(root, "Source");
		Assert.True(source.TrySetRootSource(first.Value));
		Assert.False(source.TrySetRootSource(first.Label));
		ValueFieldDrive<float> drive = Node<ValueFieldDrive<float>>(root, "Drive");
		drive.Value.Target = source;
		drive.TrySetRootTarget(target.Value);

		world.Update();
		Assert.Equal(4f, target.Value.Value);
		Assert.Equal(4f, source.BoxedRootValue);

		first.Value.Value = 6f;
		world.Update();
		Assert.Equal(6f, target.Value.Value);

		Assert.True(source.TrySetRootSource(second.Value));
		world.Update();
		Assert.Equal(9f, target.Value.Value);
	}

	[Fact]
	public void ImpulseJob_AnImpulseRunsThroughActionsAndAWriteNodeWritesAField()
	{
		World world = NewWorld();
		Slot root = world.AddSlot("Flux");
		GlobalValue<float> global = root.AttachComponent<GlobalValue<float>>();
		DynamicImpulseReceiver receiver = Node<DynamicImpulseReceiver>(root, "Receiver");
		Trigger(root, receiver, "Go");
		ContinuationRelay relay = Node<ContinuationRelay>(root, "Relay");
		WriteValueToGlobal<FenrefenEngineContext, float> write = Node<WriteValueToGlobal<FenrefenEngineContext, float>>(root, "Write");
		write.GlobalProxy = global;
		write.Value.Target = Constant(root, 7f);
		Assert.True(receiver.TryConnectImpulse(receiver.OnTriggered, relay));
		Assert.True(relay.TryConnectImpulse(relay.Next, write));
		world.Update();

		Assert.Equal(0, ProtoFluxHelper.DynamicImpulseHandler.TriggerDynamicImpulse(root, "Stop", false));
		Assert.Equal(0f, global.Value.Value);
		Assert.Equal(1, ProtoFluxHelper.DynamicImpulseHandler.TriggerDynamicImpulse(root, "Go", false));
		Assert.Equal(7f, global.Value.Value);
	}

	[Fact]
	public void MethodProxyJob_AnImpulseCallsAComponentsSyncMethodsThroughGlobalDelegates()
	{
		World world = NewWorld();
		Slot root = world.AddSlot("Flux");
		ProtoFluxCallTarget callee = root.AttachComponent<ProtoFluxCallTarget>();
		DynamicImpulseReceiver receiver = Node<DynamicImpulseReceiver>(root, "Receiver");
		Trigger(root, receiver, "Call");
		SyncMethodProxy call = Node<SyncMethodProxy>(root, "Call");
		GlobalDelegate<Action> callDelegate = call.Slot.AttachComponent<GlobalDelegate<Action>>();
		Assert.True(callDelegate.TrySetValue((Action)callee.Call));
		call.Method.Target = callDelegate;
		SyncMethodProxy_0000<int> add = Node<SyncMethodProxy_0000<int>>(root, "Add");
		GlobalDelegate<Action<int>> addDelegate = add.Slot.AttachComponent<GlobalDelegate<Action<int>>>();
		addDelegate.TrySetValue((Action<int>)callee.Add);
		add.Method.Target = addDelegate;
		add.Arg0.Target = Constant(root, 5);
		receiver.OnTriggered.Target = call;
		call.Next.Target = add;
		world.Update();

		ProtoFluxHelper.DynamicImpulseHandler.TriggerDynamicImpulse(root, "Call", false);
		ProtoFluxHelper.DynamicImpulseHandler.TriggerDynamicImpulse(root, "Call", false);
		Assert.Equal(2, callee.Calls.Value);
		Assert.Equal(10, callee.Total.Value);

		callDelegate.Clear();
		world.Update();
		ProtoFluxHelper.DynamicImpulseHandler.TriggerDynamicImpulse(root, "Call", false);
		Assert.Equal(2, callee.Calls.Value);
		Assert.Equal(10, callee.Total.Value);
	}

	[Fact]
	public void MethodProxyJob_ProxiesWithoutAWrittenComponentGetOneMadeAtStart()
	{
		World world = NewWorld();
		Slot root = world.AddSlot("Flux");
		ProtoFluxCallTarget callee = root.AddSlot("Callee").AttachComponent<ProtoFluxCallTarget>();
		Type nodeType = ProtoFluxHelper.GetBindingForNode(typeof(FenrefenEngine.ProtoFlux.CoreNodes.SyncMethodProxy_0001<>)).MakeGenericType(typeof(string));
		ProtoFluxNode proxy = (ProtoFluxNode)root.AddSlot("Proxy").AttachComponent(nodeType);
		GlobalDelegate<Action<string>> method = proxy.Slot.AttachComponent<GlobalDelegate<Action<string>>>();
		method.TrySetValue((Action<string>)callee.Name);
		Assert.True(proxy.GetGlobalRef(0).TrySet(method));
		ObjectConstant<string> name = Node<ObjectConstant<string>>(root, "Name");
		name.Value.Value = "Renamed";
		Assert.True(proxy.TryConnectInput(proxy.GetInput(0), name));
		DynamicImpulseReceiver receiver = Node<DynamicImpulseReceiver>(root, "Receiver");
		Trigger(root, receiver, "Name");
		Assert.True(receiver.TryConnectImpulse(receiver.OnTriggered, proxy.GetOperation(0)));
		world.Update();

		Assert.Equal(1, ProtoFluxHelper.DynamicImpulseHandler.TriggerDynamicImpulse(root, "Name", false));
		Assert.Equal("Renamed", callee.Slot.Name);
	}

	[Fact]
	public async Task MethodProxyJob_AnAsyncProxyAwaitsItsMethodInATaskTheImpulseStarts()
	{
		World world = NewWorld();
		Slot root = world.AddSlot("Flux");
		ProtoFluxCallTarget callee = root.AttachComponent<ProtoFluxCallTarget>();
		DynamicImpulseReceiver receiver = Node<DynamicImpulseReceiver>(root, "Receiver");
		Trigger(root, receiver, "Later");
		ProtoFluxNode start = (ProtoFluxNode)root.AddSlot("Start").AttachComponent(ProtoFluxHelper.GetBindingForNode(ProtoFluxHelper.StartAsyncTask));
		AsyncMethodProxy call = Node<AsyncMethodProxy>(root, "Call");
		GlobalDelegate<Func<Task>> method = call.Slot.AttachComponent<GlobalDelegate<Func<Task>>>();
		method.TrySetValue((Func<Task>)callee.CallLater);
		call.Method.Target = method;
		Assert.True(receiver.TryConnectImpulse(receiver.OnTriggered, start.GetOperation(0)));
		Assert.False(receiver.TryConnectImpulse(receiver.OnTriggered, call));
		Assert.True(start.TryConnectImpulse(start.GetImpulse(0), call));
		world.Update();

		Assert.Equal(1, ProtoFluxHelper.DynamicImpulseHandler.TriggerDynamicImpulse(root, "Later", false));
		for (int i = 0; i < 100 && callee.LaterCalls == 0; i++)
		{
			await Task.Delay(10);
		}
		Assert.Equal(1, callee.LaterCalls);
	}

	[Fact]
	public void ConnectJob_ConnectionsCheckTypesAndFlows()
	{
		World world = NewWorld();
		Slot root = world.AddSlot("Flux");
		ValueAdd<int> add = Node<ValueAdd<int>>(root, "Add");
		ValueConstant<float> floatInput = Constant(root, 1f);
		Assert.False(add.TryConnectInput(add.GetInput(0), floatInput));
		Assert.True(add.TryConnectInput(add.GetInput(0), Constant(root, 1)));
		Assert.Equal(0, add.GetDefaultInputValue(add.GetInput(1)));

		ObjectRelay<object> relay = Node<ObjectRelay<object>>(root, "Relay");
		Assert.False(relay.TryConnectInput(relay.GetInput(0), floatInput));
		Assert.True(relay.TryConnectInput(relay.GetInput(0), floatInput, allowExplicitCast: true));
		Assert.IsType<FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Casts.ValueToObjectCast<float>>(relay.Input.Target);

		CallRelay call = Node<CallRelay>(root, "Call");
		AsyncMethodProxy asyncProxy = Node<AsyncMethodProxy>(root, "Async");
		ContinuationRelay next = Node<ContinuationRelay>(root, "Next");
		Assert.False(call.TryConnectImpulse(call.GetImpulse(0), asyncProxy));
		Assert.True(call.TryConnectImpulse(call.GetImpulse(0), next));
	}

	[Fact]
	public void VisualJob_NodesGetVisualsWithAProxyPerElementAndWiresBetweenConnectedOnes()
	{
		World world = NewWorld();
		Slot root = world.AddSlot("Flux");
		ValueConstant<int> a = Constant(root, 1);
		ValueAdd<int> add = Node<ValueAdd<int>>(root, "Add");
		add.A.Target = a;
		Assert.True(add.IsPacked());

		ProtoFluxNodeVisual visual = add.EnsureVisual();
		a.EnsureVisual();
		Assert.Same(visual, add.EnsureVisual());
		Assert.False(add.IsPacked());
		Assert.NotNull(visual.GetFixedOutputProxy("*"));
		Assert.Equal(2, visual.Slot.GetComponentsInChildren<ProtoFluxInputProxy>().Count);
		world.Update();
		ProtoFluxInputProxy inputA = visual.Slot.GetComponentInChildren<ProtoFluxInputProxy>(p => p.ElementName.Value == "A");
		ProtoFluxWireManager wire = inputA.Wire.Target;
		Assert.NotNull(wire);
		Assert.Same(a.GetVisual().GetFixedOutputProxy("*").ConnectPoint.Target, wire.ConnectPoint.Target);

		add.RemoveVisual();
		world.Update();
		Assert.True(add.IsPacked());
	}

	[Fact]
	public void ToolJob_TheToolSpawnsNodesAndAWireDraggedFromAnInputGetsANodeThatFeedsIt()
	{
		World world = NewWorld();
		ProtoFluxTool tool = world.AddSlot("Tool").AttachComponent<ProtoFluxTool>();
		tool.SpawnNodeType.Value = typeof(ValueAdd<float>);
		ValueAdd<float> add = Assert.IsType<ValueAdd<float>>(tool.SpawnNode());
		ProtoFluxInputProxy inputA = add.GetVisual().Slot.GetComponentInChildren<ProtoFluxInputProxy>(p => p.ElementName.Value == "A");
		tool.StartDraggingWire(inputA);
		Assert.NotNull(inputA.ConnectPoint.Target.FindChild("TempWire"));

		tool.OnSecondaryPress();
		ValueConstant<float> input = Assert.IsType<ValueConstant<float>>(add.A.Target);
		Assert.NotNull(input.GetVisual());
		Assert.Null(inputA.ConnectPoint.Target.FindChild("TempWire"));
		input.Value.Value = 4f;
		add.B.Target = Constant(world.RootSlot, 5f);
		ValueFieldDrive<float> drive = Node<ValueFieldDrive<float>>(world.RootSlot, "Drive");
		drive.Value.Target = add;
		TestComponent target = world.RootSlot.AttachComponent<TestComponent>();
		Assert.True(drive.TrySetRootTarget(target.Value));
		world.Update();
		Assert.Equal(9f, target.Value.Value);
	}

	[Fact]
	public void MappingJob_LegacyNodeNamesMapToNodeComponents()
	{
		NewWorld();
		Assert.Equal(typeof(ValueAdd<float>), ProtoFluxHelper.MapNode("Add_Float", "LogiX.Operators").MakeGenericType(typeof(float)));
		Assert.Equal(typeof(ContinuationRelay), ProtoFluxHelper.MapNode("ImpulseRelay", "LogiX").GetNodeType());
		Assert.Equal(typeof(DynamicImpulseReceiver), ProtoFluxHelper.MapNode("DynamicImpulseReceiver", "LogiX.Actions").GetNodeType());
		Assert.True(ProtoFluxHelper.MapNode("NoSuchNodeAnywhere", "LogiX").IsNull);
		Assert.True(LegacyProtoFluxMapping.ShouldMap("Add_Float"));
		Assert.False(LegacyProtoFluxMapping.ShouldMap("ValueField"));
		Assert.False(LegacyProtoFluxMapping.ShouldMap("NoSuchNodeAnywhere"));
		Assert.Equal(typeof(ValueConstant<int>), ProtoFluxHelper.GetInputNode(typeof(int)));
		Assert.Equal(typeof(ObjectConstant<string>), ProtoFluxHelper.GetInputNode(typeof(string)));
		Assert.Equal(typeof(ValueFieldDrive<float>), ProtoFluxHelper.GetDriverNode(typeof(float)));
	}
}
