/*
 * Binds a TextEditor on the same slot to a synced typed value, parsing the text into ParsedValue
 * and writing the value back as text. The base class receives editor events. While the user types,
 * it parses on each change if ParseContinuously is set. When editing ends, it parses once more and
 * rewrites the text from ParsedValue, so unparsable input reverts to the last accepted value.
 * OnChanges also pushes ParsedValue into the editor whenever it is not being edited. The int and
 * float subclasses supply TryParse and ValueToString, using NumberParserHelper to strip a percent
 * sign before parsing and scale the number afterwards, then snapping and clamping the result.
 */
using System;
using System.Globalization;
using System.Linq;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine
{
    public abstract class TextEditorParser<T> : Component, ITextEditorEventReceiver
    {
        /// <summary>
        /// Cached lookup of the TextEditor on this slot, fetched again if the cache is null or the
        /// editor was destroyed; it can still return null when the slot has none.
        /// </summary>
        public TextEditor TextEditor
        {
            get
            {
                if (_textEditor == null || _textEditor.IsDestroyed)
                    _textEditor = Slot.GetComponent<TextEditor>();
                return _textEditor;
            }
        }

        public Sync<bool> ParseContinuously;
        public Sync<bool> UpdateStringFromValue;
        public Sync<T> ParsedValue;

        private TextEditor _textEditor;

        protected override void OnAwake()
        {
            base.OnAwake();
            ParseContinuously.Value = true;
            UpdateStringFromValue.Value = true;
        }

        /// <summary>
        /// Skipped during editing so a value change never overwrites text the user is typing.
        /// </summary>
        protected override void OnChanges()
        {
            base.OnChanges();
            if (TextEditor == null)
                return;

            if (!TextEditor.IsEditing && UpdateStringFromValue.Value)
            {
                TextEditor.TargetString = ValueToString(ParsedValue);
            }
        }

        public void EditingStarted(TextEditor editor)
        {
        }

        /// <summary>
        /// Only successful parses are stored, so half-typed text such as "-" for the int parser
        /// leaves ParsedValue unchanged.
        /// </summary>
        public void EditingChanged(TextEditor editor)
        {
            if (!ParseContinuously.Value)
                return;

            if (TryParse(TextEditor.TargetString, out var val))
            {
                ParsedValue.Value = val;
            }
        }

        public void EditingFinished(TextEditor editor)
        {
            if (TryParse(TextEditor.TargetString, out var val))
            {
                ParsedValue.Value = val;
            }
            // Runs even when parsing failed, and also normalizes accepted text, e.g. "007" in the
            // int parser is shown again as "7".
            TextEditor.TargetString = ValueToString(ParsedValue.Value);
        }

        protected abstract bool TryParse(string str, out T val);
        protected abstract string ValueToString(T val);

        protected override void InitializeSyncMembers()
        {
            base.InitializeSyncMembers();
            ParseContinuously = new Sync<bool>();
            UpdateStringFromValue = new Sync<bool>();
            ParsedValue = new Sync<T>();
        }
    }

    public static class NumberParserHelper
    {
        /// <summary>
        /// Removes every percent sign when the format starts with P, so "50%" becomes "50"; other
        /// formats leave the text as is.
        /// </summary>
        public static string Preprocess(string value, string format)
        {
            if (string.IsNullOrEmpty(format))
                return value;
            if (IsPercentFormatting(format))
                value = value.Replace("%", "");
            return value;
        }

        /// <summary>
        /// Percent formats divide by 100 with integer division, e.g. 250 becomes 2, dropping any
        /// remainder.
        /// </summary>
        public static int Postprocess(int value, string format)
        {
            if (string.IsNullOrEmpty(format))
                return value;
            if (IsPercentFormatting(format))
                value = value / 100;
            return value;
        }

        /// <summary>
        /// Percent formats scale by one hundredth, e.g. 12.5 becomes 0.125.
        /// </summary>
        public static float Postprocess(float value, string format)
        {
            if (string.IsNullOrEmpty(format))
                return value;
            if (IsPercentFormatting(format))
                value = value * (1f / 100f);
            return value;
        }

        public static double Postprocess(double value, string format)
        {
            if (string.IsNullOrEmpty(format))
                return value;
            if (IsPercentFormatting(format))
                value = value * 0.01f;
            return value;
        }

        /// <summary>
        /// Checks the trimmed format for a leading uppercase P, the .NET percent specifier; null or
        /// empty formats are never percent.
        /// </summary>
        public static bool IsPercentFormatting(string format)
        {
            return format != null && format.Trim().StartsWith("P");
        }
    }

    [Category("Common UI/Editors")]
    public class IntTextEditorParser : TextEditorParser<int>
    {
        public override int Version => 1;

        public Sync<int> Min;
        public Sync<int> Max;
        public Sync<int> Increments;
        public Sync<string> StringFormat;

        protected override void OnAwake()
        {
            base.OnAwake();
            Min.Value = int.MinValue;
            Max.Value = int.MaxValue;
            Increments.Value = 1;
        }

        /// <summary>
        /// After percent handling, the value is snapped toward zero to a multiple of Increments,
        /// e.g. 17 with Increments 5 gives 15 and -17 gives -15; Increments must be nonzero, since
        /// % by zero throws.
        /// </summary>
        protected override bool TryParse(string str, out int val)
        {
            str = NumberParserHelper.Preprocess(str, StringFormat);
            if (int.TryParse(str, out val))
            {
                val = NumberParserHelper.Postprocess(val, StringFormat);
                val = val - (val % Increments.Value);
                // Max + 1 is only computed when Max is below int.MaxValue, so it cannot overflow;
                // with Max at int.MaxValue only Min is enforced.
                if (Max.Value < int.MaxValue)
                    val = MathX.Clamp(val, Min, Max + 1);
                else
                    val = MathX.Max(val, Min);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Uses the current culture, unlike the float parser; a null StringFormat gives the general
        /// format.
        /// </summary>
        protected override string ValueToString(int val)
        {
            return val.ToString(StringFormat);
        }

        protected override void OnLoading(DataTreeNode node, LoadControl control)
        {
            base.OnLoading(node, control);

            // Data stored at type version 0, below the current Version 1, has Max lowered by one
            // after loading completes.
            if (control.GetTypeVersion(GetType()) == 0)
            {
                control.OnLoaded(this, () =>
                {
                    Max.Value -= 1;
                }, 0);
            }
        }

        protected override void InitializeSyncMembers()
        {
            base.InitializeSyncMembers();
            Min = new Sync<int>();
            Max = new Sync<int>();
            Increments = new Sync<int>();
            StringFormat = new Sync<string>();
        }

        /// <summary>
        /// Indices 0 to 2 are base component members, 3 to 5 the parser's, and 6 to 9 this class's;
        /// other indices throw.
        /// </summary>
        public override ISyncMember GetSyncMember(int index)
        {
            return index switch
            {
                0 => persistent,
                1 => updateOrder,
                2 => EnabledField,
                3 => ParseContinuously,
                4 => UpdateStringFromValue,
                5 => ParsedValue,
                6 => Min,
                7 => Max,
                8 => Increments,
                9 => StringFormat,
                _ => throw new ArgumentOutOfRangeException(),
            };
        }

        public static IntTextEditorParser __New()
        {
            return new IntTextEditorParser();
        }
    }

    [Category("Common UI/Editors")]
    public class FloatTextEditorParser : TextEditorParser<float>
    {
        public Sync<float> Min;
        public Sync<float> Max;
        public Sync<int> DecimalPlaces;
        public Sync<string> StringFormat;

        /// <summary>
        /// Defaults are int limits converted to float, so the clamp spans about plus or minus 2.1e9
        /// unless changed.
        /// </summary>
        protected override void OnAwake()
        {
            base.OnAwake();
            Min.Value = int.MinValue;
            Max.Value = int.MaxValue;
            DecimalPlaces.Value = int.MaxValue;
        }

        /// <summary>
        /// Order matters: percent scaling first, then decimal limiting, then clamping, so Min and
        /// Max apply to the scaled value, e.g. "50" under P0 becomes 0.5 before clamping.
        /// </summary>
        protected override bool TryParse(string str, out float val)
        {
            str = NumberParserHelper.Preprocess(str, StringFormat);
            if (RobustParser.TryParse(str, out val))
            {
                val = NumberParserHelper.Postprocess(val, StringFormat);
                val = MathX.LimitDecimalPlaces(val, DecimalPlaces);
                val = MathX.Clamp(val, Min, Max);
                return true;
            }
            else
            {
                return false;
            }
        }

        protected override string ValueToString(float val)
        {
            // Formats with the invariant culture so the text uses a period decimal separator
            // regardless of system locale.
            return val.ToString(StringFormat, CultureInfo.InvariantCulture);
        }

        protected override void InitializeSyncMembers()
        {
            base.InitializeSyncMembers();
            Min = new Sync<float>();
            Max = new Sync<float>();
            DecimalPlaces = new Sync<int>();
            StringFormat = new Sync<string>();
        }

        public override ISyncMember GetSyncMember(int index)
        {
            return index switch
            {
                0 => persistent,
                1 => updateOrder,
                2 => EnabledField,
                3 => ParseContinuously,
                4 => UpdateStringFromValue,
                5 => ParsedValue,
                6 => Min,
                7 => Max,
                8 => DecimalPlaces,
                9 => StringFormat,
                _ => throw new ArgumentOutOfRangeException(),
            };
        }

        public static FloatTextEditorParser __New()
        {
            return new FloatTextEditorParser();
        }
    }
}
