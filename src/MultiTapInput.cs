using System;
using System.Collections.Generic;

namespace FenrefenEngine;

/// <summary>
/// Detects multiple quick activations (tap counts) of a digital input and toggles or produces a pulse.<br/>
/// 检测数字输入的多次快速激活（点击次数），并切换或产生脉冲。
/// </summary>
public partial class MultiTapInput : IInputNode<bool>
{
    private bool _active;
    /// <summary>
    /// Reset walks each of these lists by its own Count, so it only touches entries that already
    /// exist.
    /// </summary>
    private List<DateTime> _detectionStartTime = new();
    private List<int> _tapCount = new();
    private List<bool> _lastValues = new();

    /// <summary>
    /// The required number of taps/presses to trigger the action.<br/>
    /// 触发操作所需的点击/按压次数。
    /// </summary>
    public int TapCount { get; set; } = 2;

    /// <summary>
    /// The maximum time interval between consecutive taps (in seconds).<br/>
    /// 连续点击之间的最大时间间隔（以秒为单位）。
    /// </summary>
    public float Interval { get; set; } = 0.25f;

    /// <summary>
    /// If true, the node toggles its state requiring another taps to revert; otherwise, returns true once the taps are detected and false otherwise.<br/>
    /// 如果为 true，则节点将切换其状态，需要再次点击才能恢复；否则，检测到点击后返回 true，否则返回 false。
    /// </summary>
    public bool Toggle { get; set; }
    
    /// <summary>
    /// If true ignores any null input values. This essentially makes it so that one doesn't have to continuously hold on to the input, instead does not have to release it <br/>
    /// 如果为真则忽略任何空输入值。这本质上使得人们不必持续按住输入，而不必释放它
    /// </summary>
    public bool IgnoreNull { get; set; }
    
    /// <summary>
    /// Collection of input nodes to monitor for multi-tap patterns.<br/>
    /// 需要监控多击模式的输入节点集合。
    /// </summary>
    public readonly List<IInputNode<bool>> Sources = new List<IInputNode<bool>>();

    /// <summary>
    /// Constructor for multi-tap detection on a single input source.<br/>
    /// 用于在单个输入源上进行多击检测的构造函数。
    /// </summary>
    /// <param name="source">The source input node to monitor for multi-tap patterns.<br/>要监控多击模式的源输入节点。</param>
    /// <param name="toggle">If true, enables toggle mode where taps alternate state.<br/>如果为 true，则启用切换模式，其中点击交替状态。</param>
    /// <param name="tapCount">Number of taps required to trigger (default: 2).<br/>触发所需的点击次数（默认：2）。</param>
    /// <param name="interval">Maximum time interval between taps in seconds (default:0.25).<br/>连续点击之间的最大时间间隔（以秒为单位）（默认：0.25）。</param>
    /// <param name="ignoreNull">If true, ignores null input values.<br/>如果为 true，则忽略空输入值。</param>
    public MultiTapInput(IInputNode<bool> source, bool toggle, int tapCount = 2, float interval = 0.25f, bool ignoreNull = false)
    {
        // A single source may also be null. IgnoreNull is set only through this constructor.
        Sources.Add(source);
        Toggle = toggle;
        TapCount = tapCount;
        Interval = interval;
        IgnoreNull = ignoreNull;
    }

    /// <summary>
    /// Constructor for multi-tap detection on multiple input sources.<br/>
    /// 用于在多个输入源上进行多点触控检测的构造函数。
    /// </summary>
    /// <param name="sources">Collection of source input nodes to monitor for multi-tap patterns.<br/>要监控多击模式的源输入节点的集合。</param>
    /// <param name="toggle">If true, enables toggle mode where taps alternate state.<br/>如果为 true，则启用切换模式，其中点击交替状态。</param>
    /// <param name="tapCount">Number of taps required to trigger (default: 2).<br/>触发所需的点击次数（默认：2）。</param>
    /// <param name="interval">Maximum time interval between taps in seconds (default: 0.25).<br/>连续点击之间的最大时间间隔（以秒为单位）（默认：0.25）。</param>
    public MultiTapInput(IEnumerable<IInputNode<bool>> sources, bool toggle, int tapCount = 2, float interval = 0.25f)
    {
        // This constructor leaves IgnoreNull at false.
        Sources.AddRange(sources);
        Toggle = toggle;
        TapCount = tapCount;
        Interval = interval;
    }

    public void ResetNode()
    {
        // Full reset of this node's state only. The source nodes are not reset here.
        Reset(true);
    }

    /// <summary>
    /// Resets all internal state (tap counts, detection times) and optionally full reset (includes last values and active state).<br/>
    /// 重置所有内部状态（点击计数、检测时间），并可选择性地进行完全重置（包括最后的值和活动状态）。
    /// </summary>
    private void Reset(bool fullReset = false)
    {
        // Cleared on every reset, including partial ones, so an active toggle turns off.
        _active = false;
        // Counts are zeroed in place, not removed, so the lists keep their length. Detection start
        // times are left unchanged.
        for (int i = 0; i < _tapCount.Count; i++)
            _tapCount[i] = 0;

        // Last values are cleared only on a full reset, so a partial reset keeps each source's
        // last seen state.
        if (fullReset)
        {
            for (int i = 0; i < _lastValues.Count; i++)
                _lastValues[i] = false;
        }
    }
    
    /// <summary>
    /// Forwards the interface call to the Evaluate defined in the other part of this partial class.
    /// </summary>
    bool? IInputNode<bool>.Evaluate(in InputEvaluationContext context)
    {
        return Evaluate(in context);
    }
}

/// <summary>
/// Inverts the boolean state of another input node.<br/>
/// 反转另一个输入节点的布尔状态。
/// </summary>
public class InvertDigitalInput : ConversionInputNode<bool, bool>
{
    public InvertDigitalInput(IInputNode<bool> node) : base(node)
    {
    }

    protected override bool Convert(bool input, in InputEvaluationContext context)
    {
        return !input;
    }
}
