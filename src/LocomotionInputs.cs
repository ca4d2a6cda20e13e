using System;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Locomotion input that aggregates left and right controllers (assignment depends on current primary hand setup - e.g., if primary hand is right, Primary will return right controller input).<br/>
/// 这种定位输入会聚合左控制器和右控制器（具体分配取决于当前主手设置——例如，如果主手是右控制器，那么Primary将返回右控制器的输入）<br/>
/// </summary>
public abstract class DynamicControllerPropertySource<T, P> : DevicePropertySource<T, P> where T : struct where P : ControllerProperty
{
    public bool Primary { get; private set; }
    /// <summary>
    /// The resolved device follows the primary hand setting, so it can change between evaluations.
    /// </summary>
    protected override bool VolatileDevice => true;

    public DynamicControllerPropertySource(bool primary, string propertyName) : base(propertyName, false)
    {
        this.Primary = primary;
    }

    /// <summary>
    /// The device is looked up again on every evaluation, so a change of primary hand takes effect
    /// on the next frame.
    /// </summary>
    protected override IInputDevice GetDevice(in InputEvaluationContext context)
    {
        var inputInterface = context.group.InputInterface;
        return inputInterface.GetVRControllerNode(
            Primary == true ? inputInterface.PrimaryHand : inputInterface.PrimaryHand.GetOther());
    }
}

public class DynamicControllerDigitalSource : DynamicControllerPropertySource<bool, Digital>
{
    public DynamicControllerDigitalSource(bool primary, string propertyName) : base(primary, propertyName)
    {
    }
    
    /// <summary>
    /// When the property is not cached this yields null, and the node produces no value.
    /// </summary>
    protected override bool? GetValue() => this.CachedProperty?.Held;
}

public class DynamicControllerAnalogSource : DynamicControllerPropertySource<float, Analog>
{
    public DynamicControllerAnalogSource(bool primary, string propertyName) : base(primary, propertyName)
    {
    }
    
    protected override float? GetValue() => this.CachedProperty?.Value;
}

public class DynamicControllerAnalog2DSource : DynamicControllerPropertySource<float2, Analog2D>
{
    public DynamicControllerAnalog2DSource(bool primary, string propertyName) : base(primary, propertyName)
    {
    }
    
    protected override float2? GetValue() => this.CachedProperty?.Value;
}

public class DynamicControllerAnalog3DSource : DynamicControllerPropertySource<float3, Analog3D>
{
    public DynamicControllerAnalog3DSource(bool primary, string propertyName) : base(primary, propertyName)
    {
    }
    
    protected override float3? GetValue() => this.CachedProperty?.Value;
}

/// <summary>
/// Select X or Y axis out of an Analog2D input node
/// 从 Analog2D 输入节点中选择 X 或 Y 轴
/// </summary>
public class GetAnalog2D_Axis : ConversionInputNode<float2, float>
{
    /// <summary>
    /// For float2, 0 selects X and 1 selects Y.
    /// </summary>
    public int AxisIndex { get; set; }

    public GetAnalog2D_Axis(IInputNode<float2> node, int index) : base(node)
    {
        this.AxisIndex = index;
    }

    protected override float Convert(float2 input, in InputEvaluationContext context)
    {
        return input[AxisIndex];
    }
}

/// <summary>
/// Select X, Y or Z axis out of an Analog3D input node
/// 从 Analog3D 输入节点中选择 X、Y 或 Z 轴
/// </summary>
public class GetAnalog3D_Axis : ConversionInputNode<float3, float>
{
    /// <summary>
    /// For float3, 0 selects X, 1 selects Y and 2 selects Z.
    /// </summary>
    public int AxisIndex { get; set; }

    public GetAnalog3D_Axis(IInputNode<float3> node, int index) : base(node)
    {
        this.AxisIndex = index;
    }

    protected override float Convert(float3 input, in InputEvaluationContext context)
    {
        return input[AxisIndex];
    }
}

/// <summary>
/// Action input node from an <see cref="InputGroup"/><br/>
/// To use this, Actions need to be registered on the group of the block using <see cref="InputGroup.RegisterAction"/>. For this to be dynamic (actions added or removed at runtime), custom logic needs to be added to the block to update the actions add accordingly.<br/>
/// 来自输入组的操作输入节点<br/>
/// 要使用此功能，需要使用 <see cref="
/// InputGroup.RegisterAction"/> 将操作注册到块的组中。要使此功能动态执行（在运行时添加或删除操作），需要向块添加自定义逻辑以相应地更新添加的操作。<br/>
/// </summary>
public class GroupActionInput<T> : IInputNode<T> where T : struct
{
    /// <summary>
    /// Name of the Action the node is representing<br/>
    /// 节点所代表的操作的名称<br/>
    /// </summary>
    public string InputName { get; set; }

    public GroupActionInput(string inputName)
    {
        this.InputName = inputName;
    }

    public T? Evaluate(in InputEvaluationContext context)
    {
        // An action not registered under InputName yields null rather than a default value, so
        // downstream nodes treat it as absent.
        var inputAction = context.group.TryGetAction<T>(InputName);
        if (inputAction is null)
            return null;
        return inputAction.CurrentValue;
    }

    /// <summary>
    /// Holds no state of its own, so there is nothing to clear.
    /// </summary>
    public void ResetNode()
    {
    }
}

public class Analog2DMagnitude : ConversionInputNode<float2, float>
{
    public Analog2DMagnitude(IInputNode<float2> input) : base(input)
    {
    }

    protected override float Convert(float2 input, in InputEvaluationContext context)
    {
        // Euclidean length, for example (3, 4) gives 5. Direction and sign are lost.
        return input.Magnitude;
    }
}

public class Analog3DMagnitude : ConversionInputNode<float3, float>
{
    public Analog3DMagnitude(IInputNode<float3> input) : base(input)
    {
    }

    protected override float Convert(float3 input, in InputEvaluationContext context)
    {
        // Euclidean length, for example (1, 2, 2) gives 3.
        return input.Magnitude;
    }
}

/// <summary>
/// Input node that selects between a left and a right input node. Assignment depends on current primary hand setup - e.g., if primary hand is right, Primary will return right node input.<br/>
/// 在左右输入节点之间进行选择的输入节点。分配取决于当前主手的设置；例如，如果主手是右，则 Primary 将返回右侧节点的输入。<br/>
/// </summary>
public class LeftRightSelector<T> : IInputNode<T> where T : struct
{
    public IInputNode<T> Left { get; set; }
    public IInputNode<T> Right { get; set; }
    public bool Primary { get; set; } = true;

    public LeftRightSelector()
    {
    }

    public LeftRightSelector(bool primary, IInputNode<T> left, IInputNode<T> right)
    {
        this.Primary = primary;
        this.Left = left;
        this.Right = right;
    }

    public void SetNode(Chirality chirality, IInputNode<T> node)
    {
        // Any chirality other than Left, including out-of-range values, assigns the right node.
        switch (chirality)
        {
            case Chirality.Left:
                this.Left = node;
                break;
            default:
                this.Right = node;
                break;
        }
    }
    
    public T? Evaluate(in InputEvaluationContext context)
    {
        // Both sides are evaluated on every call even though only one value is returned, so
        // stateful nodes on both sides advance in step.
        T? valueLeft = this.Left?.Evaluate(in context);
        T? valueRight = this.Right?.Evaluate(in context);

        T? primary, secondary;
        // Any primary hand other than Left is treated as right.
        if (context.group.InputInterface.PrimaryHand == Chirality.Left)
        {
            primary  = valueLeft;
            secondary  = valueRight;
        }
        else
        {
            primary = valueRight;
            secondary = valueLeft;
        }
        
        // Make sure we always try to return valid data if possible
        if(!primary.HasValue)
        {
            // Promotes the secondary value and clears the secondary slot so the same value is not
            // reported by both the Primary and non-Primary selectors. For example, with left
            // primary, left null and right 0.7, Primary gives 0.7 and non-Primary gives null.
            primary = secondary;
            secondary = null;
        }
        
        return Primary ? primary : secondary;
    }

    public void ResetNode()
    {
        this.Left?.ResetNode();
        this.Right?.ResetNode();
    }
}

/// <summary>
/// Helper for processing 2D locomotion input based on exclusive mode setting<br/>
/// 根据独占模式设置处理2D定位输入的辅助类<br/>
/// </summary>
public static class LocomotionInputHelper
{
    /// <summary>
    /// Filters a 2D axis input based on exclusive mode setting<br/>
    /// 根据独占模式设置过滤2D轴输入<br/>
    /// </summary>
    /// <param name="axis">The input axis to filter</param>
    /// <param name="exclusiveMode">If true, returns only the dominant axis component</param>
    /// <returns>The filtered axis value</returns>
    public static float2? FilterLocomotionAxis(in float2? axis, bool exclusiveMode)
    {
        // A missing axis stays null rather than becoming zero.
        if (!axis.HasValue)
            return null;

        if (!exclusiveMode)
            return axis;

        var absValues = axis.Value.Abs();
        // Keeps only the component with the larger magnitude: (0.3, -0.6) becomes (0, -0.6). On a
        // tie the X component wins: (0.5, 0.5) becomes (0.5, 0).
        return absValues.y > absValues.x ? axis.Value._y : axis.Value.x_;
    }
}

/// <summary>
/// HID/Screen locomotion direction node that processes multiple inputs and converts them to a movement direction.<br/>
/// HID/屏幕定位方向节点，处理多个输入并将它们转换为移动方向。<br/>
/// </summary>
public partial class ScreenLocomotionDirection : IInputNode<float3>
{
	public IInputNode<bool> Forward;

	public IInputNode<bool> Backward;

	public IInputNode<bool> Left;

	public IInputNode<bool> Right;

	public IInputNode<bool> Up;

	public IInputNode<bool> Down;

	public IInputNode<float2> Axis;

	public IInputNode<bool> Fast;

	public IInputNode<bool> Slow;

	public LocomotionReference? OverrideReference;

	/// <summary>Movement multiplier when fast modifier is active</summary>
	public float FastMultiplier = 2f;

	/// <summary>Movement multiplier when slow modifier is active</summary>
	public float SlowMultiplier = 0.25f;

	/// <summary>
	/// Resets every assigned input. Unassigned inputs are skipped.
	/// </summary>
	public void ResetNode()
	{
		Forward?.ResetNode();
		Backward?.ResetNode();
		Left?.ResetNode();
		Right?.ResetNode();
		Up?.ResetNode();
		Down?.ResetNode();
		Axis?.ResetNode();
		Fast?.ResetNode();
		Slow?.ResetNode();
	}

	float3? IInputNode<float3>.Evaluate(in InputEvaluationContext context)
	{
		return Evaluate(in context);
	}
}

/// <summary>
/// Dual-controller direction node that processes unified axis and sprint inputs for VR locomotion and converts them to a movement direction.<br/>
/// 双控制器方向节点，处理统一的轴和冲刺输入以用于VR移动，并将其转换为移动方向。<br/>
/// </summary>
public partial class VR_LocomotionDirection : IInputNode<float3>, IDualAxisInputNode
{
    /// <summary>
    /// Input node representing locomotion input from the left controller. NOT a analog 2D vector.<br/>
    /// 表示左手控制器的运动输入的输入节点。不是模拟二维向量。<br/>
    /// </summary>
	public IInputNode<float2> LeftAxis { get; set; }
    /// <summary>
    /// Input node representing locomotion input from the right controller. NOT a analog 2D vector.<br/>
    /// 表示右手控制器的运动输入的输入节点。不是模拟二维向量。<br/>
    /// </summary>
	public IInputNode<float2> RightAxis { get; set; }
    /// <summary>
    /// Input node representing sprint intensity from the left controller<br/>
    /// 表示左侧控制器的冲刺强度的输入节点<br/>
    /// </summary>
	public IInputNode<float> LeftSpeed { get; set; }
    /// <summary>
    /// Input node representing sprint intensity from the right controller<br/>
    /// 表示右侧控制器的冲刺强度的输入节点<br/>
    /// </summary>
	public IInputNode<float> RightSpeed { get; set; }
    /// <summary>
    /// Only uses input from the primary controller<br/>
    /// 仅使用来自主控制器的输入<br/>
    /// </summary>
    public bool PrimaryOnly { get; set; }
    
    /// <summary>
    /// Any chirality other than Left assigns the right axis.
    /// </summary>
    public void SetInput(Chirality chirality, IInputNode<float2> node)
    {
        switch (chirality)
        {
            case Chirality.Left:
                this.LeftAxis = node;
                break;
            default:
                this.RightAxis = node;
                break;
        }
    }
    
    /// <summary>
    /// Any chirality other than Left assigns the right speed.
    /// </summary>
    public void SetSpeed(Chirality chirality, IInputNode<float> node)
    {
        switch (chirality)
        {
            case Chirality.Left:
                this.LeftSpeed = node;
                break;
            default:
                this.RightSpeed = node;
                break;
        }
    }

    public void ResetNode()
	{
		LeftAxis?.ResetNode();
		RightAxis?.ResetNode();
		LeftSpeed?.ResetNode();
		RightSpeed?.ResetNode();
	}

	float3? IInputNode<float3>.Evaluate(in InputEvaluationContext context)
	{
		return Evaluate(in context);
	}
}

/// <summary>
/// Base class for VR locomotion turning input nodes, providing common turning mechanics for snap and smooth turning.<br/>
/// VR 移动转向输入节点的基类，为快速转向和平滑转向提供通用的转向机制。<br/>
/// </summary>
public abstract class VR_LocomotionTurnBase<T> : IInputNode<T> where T : struct
{
    /// <summary>
    /// Snap turn activation threshold<br/>
    /// 快速转向激活阈值<br/>
    /// </summary>
    public float SnapTurnActivation { get; set; } = 0.8f;
    /// <summary>
    /// Snap turn deactivation threshold<br/>
    /// 快速转向解除激活阈值<br/>
    /// </summary>
    public float SnapTurnDeactivation { get; set; } = 0.5f;
    
    /// <summary>
    /// Implementations fill primary and secondary by hand role. primarySide may be a value that is
    /// neither Left nor Right when no hand applies.
    /// </summary>
    protected abstract void Evaluate(in InputEvaluationContext context, out float2? primary, out float2? secondary, out Chirality primarySide);
    
    protected abstract bool ThreeAxis { get; }

    protected abstract void ResetState();

    protected abstract T ComputeSmoothTurn(float2 primary, float2 secondary, SidewaysMovementMode primaryMode, SidewaysMovementMode secondaryMode, float speed);

    protected abstract T ComputeSnapTurn(float2 primary, float2 secondary, SidewaysMovementMode primaryMode, SidewaysMovementMode secondaryMode, float angle);

    public T? Evaluate(in InputEvaluationContext context)
    {
        Evaluate(in context, out float2? primary, out float2? secondary, out Chirality primarySide);
        

        // With no input from either side, the snap latches are cleared so the next deflection
        // starts unlatched.
        if (!primary.HasValue && !secondary.HasValue)
        {
            ResetState();
            return null;
        }

        // Without active movement settings no turn is produced, and the snap latches are kept as
        // they are.
        var settings = Settings.GetActiveSetting<MovementSettings>();
        if (settings is null)
            return null;
        
        bool exclusiveMode = settings.SmoothTurnExclusiveMode.Value;

        SidewaysMovementMode primaryMode, secondaryMode;
        // A primarySide that is not Left, such as the (Chirality)(-1) from single-axis nodes,
        // falls through to the right-hand modes.
        if (primarySide == Chirality.Left)
        {
            primaryMode = settings.LeftSidewaysMode.Value;
            secondaryMode = settings.RightSidewaysMode.Value;
        }
        else
        {
            primaryMode = settings.RightSidewaysMode.Value;
            secondaryMode = settings.LeftSidewaysMode.Value;
        }

        // With only one stick present, it is switched to TurnAndMove when turning was assigned to
        // the missing side or the present side was TurnOnly. This way the one stick can still both
        // turn and move.
        if (!secondary.HasValue)
        {
            if (secondaryMode.HasTurning() || primaryMode == SidewaysMovementMode.TurnOnly)
            {
                primaryMode = SidewaysMovementMode.TurnAndMove;
            }
        }
        
        var exponent = settings.MovementExponent.Value;
        var movementDeadzone = settings.MovementDeadzone.Value;
        var turningDeadzone = settings.TurningDeadzone.Value;
        
        // Despite the names, these hold the primary and secondary values. A missing side becomes
        // zero.
        float2 leftValue = LocomotionInputHelper.FilterLocomotionAxis(in primary, exclusiveMode) ?? float2.Zero;
        float2 rightValue = LocomotionInputHelper.FilterLocomotionAxis(in secondary, exclusiveMode) ?? float2.Zero;
        
        // X is the turning component and Y is the movement component, so each gets its own
        // deadzone.
        leftValue = leftValue.ElementWiseDeadzone(new float2(turningDeadzone, movementDeadzone));
        rightValue = rightValue.ElementWiseDeadzone(new float2(turningDeadzone, movementDeadzone));
        
        // The exponent is applied after the deadzone, so it shapes only the remaining range.
        leftValue = leftValue.PowMagnitude(exponent);
        rightValue = rightValue.PowMagnitude(exponent);
        
        // Smooth turn speed is scaled by DeltaTime to keep the turn rate per second independent of
        // frame rate. The snap angle is applied per activation and is not scaled.
        if (settings.UseSmoothTurn.Value)
            return ComputeSmoothTurn(leftValue, rightValue, primaryMode, secondaryMode, settings.SmoothTurnSpeed.Value * context.group.DeltaTime);
        else
            return ComputeSnapTurn(leftValue, rightValue, primaryMode, secondaryMode, settings.SnapTurnAngle.Value);
    }

	/// <summary>
	/// Clears the snap latches. Derived classes also reset their sources.
	/// </summary>
	public virtual void ResetNode()
	{
		ResetState();
	}

    /// <summary>
    /// Snap turning
    /// </summary>
    protected float SnapTurn(float axis, ref bool activated)
    {
        // Hysteresis: at or above the activation threshold it fires ±1 once, then stays latched
        // and returns 0 until the value drops below the deactivation threshold. With the defaults,
        // 0.9 gives 1, then 0.7 gives 0, then 0.4 unlatches, and 0.85 fires again.
        if (activated)
        {
            if (MathX.Abs(axis) < this.SnapTurnDeactivation)
                activated = false;
        }
        else if (MathX.Abs(axis) >= this.SnapTurnActivation)
        {
            activated = true;
            return MathX.Sign(axis);
        }

        return 0f;
    }
}

/// <summary>
/// Input node for single VR controller locomotion turning, providing snap or smooth turning based on forward/focus movement of a controller.<br/>
/// 用于单个 VR 控制器移动转向的输入节点，根据控制器的前进/聚焦移动提供快速或平滑转向。<br/>
/// </summary>
public class VR_SingleLocomotionTurn : VR_LocomotionTurnBase<float>
{
    public IInputNode<float> Axis;
    
    private bool _snapActivated;
    
    protected override bool ThreeAxis => false;

    public VR_SingleLocomotionTurn(IInputNode<float> axis)
    {
        Axis = axis;
    }
    
    protected override void Evaluate(in InputEvaluationContext context, out float2? primary, out float2? secondary, out Chirality primarySide)
    {
        // VR input is just left/right handed. HID/Head/etc only need one set of axes
        var axisValue = Axis?.Evaluate(in context);
        // The scalar goes into X so it passes through the turning deadzone. Y stays zero.
        primary = axisValue.HasValue ? new float2(axisValue.Value, 0) : null;
        secondary = null;
        // Not Left, so the base uses the right-hand sideways modes as the primary mode.
        primarySide = (Chirality)(-1);
    }

    protected override float ComputeSmoothTurn(float2 primary, float2 secondary, SidewaysMovementMode primaryMode, SidewaysMovementMode secondaryMode, float speed)
    {
        // Ignores the sideways modes, so this node always turns.
        return primary.x * speed;
    }

    protected override float ComputeSnapTurn(float2 primary, float2 secondary, SidewaysMovementMode primaryMode, SidewaysMovementMode secondaryMode, float angle)
    {
        return SnapTurn(primary.x, ref _snapActivated)  * angle;
    }

    /// <summary>
    /// Clears its own latch through the base class, then resets the source.
    /// </summary>
    public override void ResetNode()
    {
        base.ResetNode();
        Axis?.ResetNode();
    }

    protected override void ResetState()
    {
        _snapActivated = false;
    }
}

/// <summary>
/// Base class for dual-controller VR locomotion turning input nodes, providing common dual-axis input handling.<br/>
/// 双控制器 VR 转向输入节点的基类，提供通用的双轴输入处理功能。<br/>
/// </summary>
public abstract class VR_DualInputTurnBase<T> : VR_LocomotionTurnBase<T>, IDualAxisInputNode where T : struct
{
    public IInputNode<float2> LeftAxis { get; set; }
    public IInputNode<float2> RightAxis { get; set; }
    public void SetInput(Chirality side, IInputNode<float2> node)
    {
        switch (side)
        {
            case Chirality.Left:
                this.LeftAxis = node;
                break;
            default:
                this.RightAxis = node;
                break;
        }
    }
    
    protected override void Evaluate(in InputEvaluationContext context, out float2? primary, out float2? secondary, out Chirality primarySide)
    {
        // VR input is just left/right handed. HID/Head/etc only need one set of axes
        var left = LeftAxis?.Evaluate(in context);
        var right = RightAxis?.Evaluate(in context);

        // Both nulls make the base clear its latches and return null.
        if (!left.HasValue && !right.HasValue)
        {
            primary = null;
            secondary = null;
            primarySide = (Chirality)(-1);
            return;
        }
        
        // Any primary hand other than Left is treated as right.
        if (context.group.InputInterface.PrimaryHand == Chirality.Left)
        {
            primary = left;
            secondary = right;
            primarySide = Chirality.Left;
        }
        else
        {
            primary = right;
            secondary = left;
            primarySide = Chirality.Right;
        }
        
        // Make sure we always try to return valid data if possible
        if(!primary.HasValue)
        {
            // Flipping primarySide as well makes the base pick the sideways mode of the hand that
            // actually supplied the value.
            primary = secondary;
            secondary = null;
            primarySide = primarySide.GetOther();
        }
    }

    public override void ResetNode()
    {
        base.ResetNode();
        LeftAxis?.ResetNode();
        RightAxis?.ResetNode();
    }
}

/// <summary>
/// VR locomotion turning input node for dual controllers, supporting both snap and smooth turning modes.<br/>
/// 用于双控制器的 VR 运动转向输入节点，支持快速和平滑转向模式。<br/>
/// </summary>
public class VR_LocomotionTurn : VR_DualInputTurnBase<float>
{
    private bool _primaryActivated;
    private bool _secondaryActivated;
    
    protected override bool ThreeAxis => false;

    protected override void ResetState()
    {
        _primaryActivated = false;
        _secondaryActivated = false;
    }

    protected override float ComputeSmoothTurn(float2 primary, float2 secondary, SidewaysMovementMode primaryMode, SidewaysMovementMode secondaryMode, float speed)
    {
        float result = 0;
        // Only sides whose mode includes turning contribute. When both do, the deflections add, so
        // two full sticks turn at 2 × speed.
        if (primaryMode.HasTurning())
            result += primary.x;
        if (secondaryMode.HasTurning())
            result += secondary.x;

        return result * speed;
    }

    protected override float ComputeSnapTurn(float2 primary, float2 secondary, SidewaysMovementMode primaryMode, SidewaysMovementMode secondaryMode, float angle)
    {
        float result = 0;
        // Each side has its own latch, so one stick's hysteresis does not affect the other.
        // Opposite snaps cancel: +1 and -1 give 0.
        if (primaryMode.HasTurning())
            result += SnapTurn(primary.x, ref _primaryActivated);
        if (secondaryMode.HasTurning())
            result += SnapTurn(secondary.x, ref _secondaryActivated);

        return result * angle;
    }
}

/// <summary>
/// Locomotion turning input node for dual VR controllers supporting three axis controls.<br/>
/// 用于支持三轴控制的双 VR 控制器的移动转向输入节点。<br/>
/// </summary>
public partial class VR_LocomotionThreeAxisTurn : VR_DualInputTurnBase<float3>
{
    /// <summary>
    /// One snap latch per axis, so each axis fires and releases independently.
    /// </summary>
    private bool _xActivated;
    private bool _yActivated;
    private bool _zActivated;
    
    protected override bool ThreeAxis => true;

    protected override void ResetState()
    {
        _xActivated = false;
        _yActivated = false;
        _zActivated = false;
    }
}
