using System;
using System.Numerics;
using Elements.Quantity;

#nullable enable
namespace FenrefenEngine.UIX;

public static class UIBuilderEditors
{
	/// <summary>
	/// Attaches a primitive editor to the builder's current root; a null format is stored as is.
	/// </summary>
	public static PrimitiveMemberEditor PrimitiveMemberEditor(this UIBuilder ui, IField? field, string? path = null, bool continuous = true, string? format = null)
	{
		// Format is assigned after Setup has already run, unlike the colour editors, which set
		// their options before Setup.
		var editor = ui.MemberEditor<PrimitiveMemberEditor>(field, path, continuous);
		editor.Format.Value = format;
		return editor;
	}

	public static ColorMemberEditor ColorMemberEditor(this UIBuilder ui, IField? field, string? path = null, bool continuous = true, bool vertical = false, bool labels = true)
	{
		// Vertical and Labels are applied through preSetup so they are already in place when Setup
		// builds the editor.
		return ui.MemberEditor<ColorMemberEditor>(field, path, continuous, (e) =>
		{
			e.Vertical.Value = vertical;
			e.Labels.Value = labels;
		});
	}

	public static ColorXMemberEditor ColorXMemberEditor(this UIBuilder ui, IField? field, string? path = null, bool continuous = true, bool vertical = false, bool labels = true)
	{
		return ui.MemberEditor<ColorXMemberEditor>(field, path, continuous, (e) =>
		{
			e.Vertical.Value = vertical;
			e.Labels.Value = labels;
		});
	}

	public static EnumMemberEditor EnumMemberEditor(this UIBuilder ui, IField? field, string? path = null)
	{
		return ui.MemberEditor<EnumMemberEditor>(field, path);
	}

	public static BooleanMemberEditor BooleanMemberEditor(this UIBuilder ui, IField? field, string? path = null)
	{
		return ui.MemberEditor<BooleanMemberEditor>(field, path);
	}

	public static NullableMemberEditor NullableMemberEditor(this UIBuilder ui, IField? field, string? path = null)
	{
		return ui.MemberEditor<NullableMemberEditor>(field, path);
	}

	public static QuaternionMemberEditor QuaternionMemberEditor(this UIBuilder ui, IField? field, string? path = null, bool vertical = false, bool continuousChanges = true)
	{
		// Only the layout direction is configured before Setup.
		return ui.MemberEditor<QuaternionMemberEditor>(field, path, continuousChanges, (e) =>
		{
			e.Vertical.Value = vertical;
		});
	}

	public static SliderMemberEditor SliderMemberEditor(this UIBuilder ui, float min, float max, IField? field, string? path = null, string? format = null)
	{
		// Min, Max and TextFormat are assigned after Setup, on the already attached editor.
		SliderMemberEditor editor = ui.MemberEditor<SliderMemberEditor>(field, path);
		editor.Min = min;
		editor.Max = max;
		editor.TextFormat = format;
		return editor;
	}

	/// <summary>
	/// Attaches an reference editor for given <paramref name="ui"/> along with given ref <paramref name="syncRef"/>
	/// </summary>
	/// <param name="syncRef">Target ref of type <see cref="ISyncRef"/></param>
	/// <param name="ui">UIBuilder builder to reference on the <see cref="UIBuilder"/> parent</param>
	/// <returns>a newly attached component of type <see cref="RefEditor"/></returns>
	public static RefEditor RefMemberEditor(this UIBuilder ui, ISyncRef syncRef)
	{
		// The editor attaches to the builder's current root, so the caller must set Root before
		// calling.
		RefEditor r = ui.Root.AttachComponent<RefEditor>();
		r.Setup(syncRef, ui);
		return r;
	}

	/// <summary>
	/// Shared path for the typed editors: attach to ui.Root, run preSetup, run Setup, then set
	/// Continuous.
	/// </summary>
	public static T MemberEditor<T>(this UIBuilder ui, IField? field, string? path = null, bool continuous = true, Action<T>? preSetup = null) where T : MemberEditor, new()
	{
		T memberEditor = ui.Root.AttachComponent<T>();
		// preSetup runs before Setup so that options affecting how the editor builds itself are
		// already set.
		preSetup?.Invoke(memberEditor);
		memberEditor.Setup(field, path, ui);
		// Continuous is written after Setup, which means Setup cannot override the caller's
		// choice.
		memberEditor.Continuous.Value = continuous;
		return memberEditor;
	}

	/// <summary>
	/// A text field editing a quantity (stored as T in its base unit) from min to max; with
	/// nullIfZero a zero shows no text.
	/// </summary>
	public static QuantityTextEditorParser<U, T> QuantityField<U, T>(this UIBuilder ui, U min, U max, bool nullIfZero = false) where U : unmanaged, IQuantity<U> where T : unmanaged, INumber<T>
	{
		TextField textField = ui.TextField(null, undo: false, null, parseRTF: false);
		QuantityTextEditorParser<U, T> parser = textField.Slot.AttachComponent<QuantityTextEditorParser<U, T>>();
		parser.MinValue.Value = T.CreateSaturating(min.BaseValue);
		parser.MaxValue.Value = T.CreateSaturating(max.BaseValue);
		parser.NullIfZero = nullIfZero;
		return parser;
	}
}
